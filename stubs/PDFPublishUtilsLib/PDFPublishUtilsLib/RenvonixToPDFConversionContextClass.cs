// Stand-in for the PDF publishing library's COM interop library (PDFPublishUtilsLib), written for this project: the PDF publishing context; the settings calls succeed (the error code stays as passed in) and are kept, fonts are real objects; publishing, the page edits and merging write PDF files (PdfDocuments): a published page holds the poster image in the 3D area, the title, texts and footer, and the U3D file and constituents as attached files. No printer DC is handed out (there is no PDF printer here).
namespace PDFPublishUtilsLib
{
	public class RenvonixToPDFConversionContextClass : IRenvonixToPDFConversionContext
	{
		private double model3DLeft, model3DTop, model3DRight, model3DBottom, pageWidth, pageHeight;
		private string modelTitle, footer, text1, text2;
		private IRenvonixToPDFFontStructure modelTitleFont, footerFont, text1Font, text2Font;

		public IRenvonixToPDFFontStructure NewRenvonixToPDFFont
		{
			get { return new RenvonixToPDFFontStructureClass(); }
		}

		public virtual void getPDFPrinterDC(int hParent, double paperWidth, double paperHeight, PrintLayouts layout, ref PDFPrinters printer_local, ref int __ret_hDC, ref ADToPDFErrorConstant errorCode_local)
		{
			// No PDF printer here to hand a device context of: the call reports a code that is not success.
			errorCode_local = (ADToPDFErrorConstant)(-1);
		}

		public virtual void initializeLibraries(ref ADToPDFErrorConstant errorCode)
		{
		}

		public virtual void publishToPDF(string u3dFilePath, string pdfFilePath, ref System.Array emConstituentsArray, ref System.Array otherConstituentsArray, string posterImageFileName, bool isPerspective, int backgroundTopColor, int backgroundBottomColor, double cameraPositionX, double cameraPositionY, double cameraPositionZ, double targetPositionX, double targetPositionY, double targetPositionZ, double nearClippingPlaneDistanceFromCamera, double farClippingPlaneDistanceFromCamera, double fieldOfView, double orthoScaleFactor, double screenRatio, string finalPDFFilePath, bool overwrite, ref int currentPageNumber, bool sendForReview, ref ADToPDFErrorConstant errorCode)
		{
			PdfDocuments.Document document = PdfDocuments.open(pdfFilePath, overwrite);
			PdfDocuments.Page page = PdfDocuments.page(document, document.pages.Count + 1, pageWidth, pageHeight);
			PdfDocuments.image(page, posterImageFileName, model3DLeft, model3DBottom, model3DRight - model3DLeft, model3DTop - model3DBottom);
			PdfDocuments.text(page, 36, page.height - 36, modelTitle, modelTitleFont);
			PdfDocuments.text(page, 36, page.height - 56, text1, text1Font);
			PdfDocuments.text(page, 36, page.height - 72, text2, text2Font);
			PdfDocuments.text(page, 36, 24, footer, footerFont);
			if (u3dFilePath != null)
				document.attachments.Add(u3dFilePath);
			foreach (System.Array constituents in new System.Array[] { emConstituentsArray, otherConstituentsArray })
				if (constituents != null)
					foreach (object constituent in constituents)
						document.attachments.Add((string) constituent);
			PdfDocuments.write(document, pdfFilePath);
			currentPageNumber = document.pages.Count;
			errorCode = ADToPDFErrorConstant.NO_ERROR;
		}

		public virtual void mergePDFs(ref System.Array pdfFilePaths, string outputFilePath, ref ADToPDFErrorConstant errorCode)
		{
			PdfDocuments.Document merged = new PdfDocuments.Document();
			foreach (string path in pdfFilePaths)
			{
				PdfDocuments.Document document = PdfDocuments.open(path, false);
				merged.pages.AddRange(document.pages);
				merged.attachments.AddRange(document.attachments);
			}
			PdfDocuments.Document output = PdfDocuments.open(outputFilePath, true);
			output.pages.AddRange(merged.pages);
			output.attachments.AddRange(merged.attachments);
			PdfDocuments.write(output, outputFilePath);
			errorCode = ADToPDFErrorConstant.NO_ERROR;
		}

		public virtual void addTextField(string pdfFileName, int pageNumber, int left, int top, int right, int bottom, int pageWidth, int pageHeight, string text, string textFieldName, string fieldToolTip, IRenvonixToPDFFontStructure textFont, ref ADToPDFErrorConstant errorCode)
		{
			PdfDocuments.Document document = PdfDocuments.open(pdfFileName, false);
			PdfDocuments.text(PdfDocuments.page(document, pageNumber, pageWidth, pageHeight), left, top, text, textFont);
			PdfDocuments.write(document, pdfFileName);
			errorCode = ADToPDFErrorConstant.NO_ERROR;
		}

		public virtual void addTitleAndFooter(string pdfFileName, int pageNumber, int pageWidth, int pageHeight, string title, IRenvonixToPDFFontStructure titleFont, int spaceForTitle, string footer, IRenvonixToPDFFontStructure footerFont, ref ADToPDFErrorConstant errorCode)
		{
			PdfDocuments.Document document = PdfDocuments.open(pdfFileName, false);
			PdfDocuments.Page page = PdfDocuments.page(document, pageNumber, pageWidth, pageHeight);
			PdfDocuments.text(page, 36, page.height - System.Math.Max(spaceForTitle, 36), title, titleFont);
			PdfDocuments.text(page, 36, 24, footer, footerFont);
			PdfDocuments.write(document, pdfFileName);
			errorCode = ADToPDFErrorConstant.NO_ERROR;
		}

		public virtual void addNonScrollableText(string pdfFileName, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, string pageTitle, IRenvonixToPDFFontStructure pageTitleFont, string footer, IRenvonixToPDFFontStructure footerFont, int pageNumber, int left, int top, int pageWidth, int pageHeight, string text, IRenvonixToPDFFontStructure textFont, ref ADToPDFErrorConstant errorCode)
		{
			PdfDocuments.Document document = PdfDocuments.open(pdfFileName, false);
			PdfDocuments.Page page = PdfDocuments.page(document, pageNumber, pageWidth, pageHeight);
			PdfDocuments.image(page, logoImagePath, logoLeft, logoBottom, logoRight - logoLeft, logoTop - logoBottom);
			PdfDocuments.text(page, 36, page.height - 36, pageTitle, pageTitleFont);
			PdfDocuments.text(page, left, top, text, textFont);
			PdfDocuments.text(page, 36, 24, footer, footerFont);
			PdfDocuments.write(document, pdfFileName);
			errorCode = ADToPDFErrorConstant.NO_ERROR;
		}

		public virtual void publishImage(string imageFilePath, string pdfFilePath, int pageWidth, int pageHeight, int imageWidth, int imageHeight, int left, int top, int right, int bottom, int pageNumber, ref ADToPDFErrorConstant errorCode)
		{
			PdfDocuments.Document document = PdfDocuments.open(pdfFilePath, false);
			PdfDocuments.image(PdfDocuments.page(document, pageNumber, pageWidth, pageHeight), imageFilePath, left, bottom, right - left, top - bottom);
			PdfDocuments.write(document, pdfFilePath);
			errorCode = ADToPDFErrorConstant.NO_ERROR;
		}

		public virtual void setPDFLayoutParameters(double model3DLeft, double model3DTop, double model3DRight, double model3DBottom, double pageWidth, double pageHeight, double marginLeft, double marginTop, double marginRight, double marginBottom, int selectedTemplate, ref ADToPDFErrorConstant errorCode)
		{
			this.model3DLeft = model3DLeft;
			this.model3DTop = model3DTop;
			this.model3DRight = model3DRight;
			this.model3DBottom = model3DBottom;
			this.pageWidth = pageWidth;
			this.pageHeight = pageHeight;
		}

		public virtual void setPDFPublishingParameters(ref System.Array idsForPhysical, ref System.Array idsForDesign, string explodedViewID, bool addSteps, string modelTitle, IRenvonixToPDFFontStructure modelTitleFontStruct, string footer, IRenvonixToPDFFontStructure footerFontStruct, string text1, IRenvonixToPDFFontStructure text1FontStruct, string text2, IRenvonixToPDFFontStructure text2FontStruct, IRenvonixToPDFFontStructure stepsTextFontStruct, ref System.Array numericValuesArray, ref System.Array textValuesArray, int numValues, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, bool publishLogoOnAllPages, bool isXpressUser, ref ADToPDFErrorConstant errorCode)
		{
			this.modelTitle = modelTitle;
			this.modelTitleFont = modelTitleFontStruct;
			this.footer = footer;
			this.footerFont = footerFontStruct;
			this.text1 = text1;
			this.text1Font = text1FontStruct;
			this.text2 = text2;
			this.text2Font = text2FontStruct;
		}

		public virtual void setSavedViewsParameters(ref System.Array theSavedViewsNamesArray, ref System.Array theSavedViewsNamesWithButtonsArray, ref System.Array theOpacitiesArray)
		{
		}

		public virtual void terminateLibraries(ref ADToPDFErrorConstant errorCode)
		{
		}
	}
}
