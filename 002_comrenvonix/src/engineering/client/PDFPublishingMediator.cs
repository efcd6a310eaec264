using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.design.client;
using com.renvonix.net.collaboration;
using com.renvonix.automation;
using com.renvonix.publishing;
using java.io;
using java.lang;
namespace com.renvonix.engineering.client
{
	public class PDFPublishingMediator : EngineeringMediator
	{
		private IEngineeringWorkspace currentWorkspace;
		
		public PDFPublishingMediator(EngineeringContext context): base(context)
		{
			this.currentWorkspace = null;
		}
		
		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
		}
		[JavaFlags(4)]
		public override void onDeactivate()
		{
			base.onDeactivate();
		}
		
		public virtual void copyPDFFile(string sourcePath, string destinationPath) 
		{
			PDFPublishingPackage.copyPDFFile(sourcePath, destinationPath);
		}
		
		public virtual void onPDFWizardClosed() 
		{
			if (currentWorkspace != null)
				currentWorkspace.onPDFWizardClosed();
		}
		
		public virtual int openPDFFile(string pdfFilePath) 
		{
			int hwnd = -1;
			
			try 
			{
				hwnd = PDFPublishingPackage.openPDFFile(pdfFilePath);
			}
			catch (System.Exception) 
			{
			}

			return hwnd;
		}

		public virtual int getPDFPrinterDC (int hParent, double paperWidth, double paperHeight, int layout, int [] printer, int [] errorCode)
		{
			int [] __ret_hDC;
			{
				#region Initialize result array
				int size = 1;
#if DEBUG
				if (size < 0) 
				{
					throw new java.lang.NegativeArraySizeException();
				}
#endif
				__ret_hDC = new int [size];
				#endregion
			}
			__ret_hDC[0] = 0;
			
			if(!PDFPublishingPackage.isClassInitialized()) 
			{
				PDFPublishingPackage.initializeClass();
			}
			
			PDFPublishUtilsLib.PDFPrinters printer_local = unchecked((PDFPublishUtilsLib.PDFPrinters)(-1));
			PDFPublishUtilsLib.ADToPDFErrorConstant errorCode_local = 0;
			
			PDFPublishingPackage.getSingleton().getPDFConversionContext().getPDFPrinterDC(hParent, paperWidth, paperHeight, (PDFPublishUtilsLib.PrintLayouts)layout, ref  printer_local, ref  __ret_hDC[0], ref  errorCode_local);
			
			printer[0] = (int)printer_local;
			errorCode[0] = (int)errorCode_local;

			int result = __ret_hDC[0];

			return result;
		}
		
		/// <summary>
		/// The publishing calls go to the workspace of the session being edited, with the
		/// automation hook and the session's identifier; the wizard's close is passed on to the
		/// workspace that published last.
		/// </summary>
		public virtual void publishToPDF(bool preview, string PDFFilePath, bool overwrite, com.fenvovio.jgl.Array constituentFilePaths, com.fenvovio.jgl.Array additionalAttachFilePaths, int[] physicalPropertiesIDs, int[] designPropertiesIDs, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, bool publishLogoOnAllPages, PDFPublishItem itemToBePublished, bool isPerspective, int backgroundTopColor, int backgroundBottomColor, com.renvonix.geometry.PointXYZ cameraPosition, com.renvonix.geometry.PointXYZ targetPosition, double nearClippingPlaneDistanceFromCamera, double farClippingPlaneDistanceFromCamera, double fieldOfView, double orthoScaleFactor, double screenRatio, com.fenvovio.jgl.Sequence savedViewNamesToBePublished, com.fenvovio.jgl.Sequence savedViewNamesWithButtonsToBePublished, bool isXpressUser, int[] fileIOError, string[] publishingError, com.fenvovio.jgl.Array defectivePartList, bool launchPDF, bool sendForReview)
		{
			currentWorkspace = getEngineeringSession().getEngineeringWorkspace();
			currentWorkspace.publishToPDF(getAutomationHook(), getSessionIdentifier(), preview, PDFFilePath, overwrite, constituentFilePaths, additionalAttachFilePaths, physicalPropertiesIDs, designPropertiesIDs, logoImagePath, logoWidth, logoHeight, logoLeft, logoTop, logoRight, logoBottom, publishLogoOnAllPages, itemToBePublished, isPerspective, backgroundTopColor, backgroundBottomColor, cameraPosition, targetPosition, nearClippingPlaneDistanceFromCamera, farClippingPlaneDistanceFromCamera, fieldOfView, orthoScaleFactor, screenRatio, savedViewNamesToBePublished, savedViewNamesWithButtonsToBePublished, isXpressUser, fileIOError, publishingError, defectivePartList, launchPDF, sendForReview);
		}

		public virtual void mergePDFs(string[] pdfFilePaths, string outputFilePath, string[] error)
		{
			getEngineeringSession().getEngineeringWorkspace().mergePDFs(getAutomationHook(), getSessionIdentifier(), pdfFilePaths, outputFilePath, error);
		}

		public virtual void addTextFieldToPDF(string pdfFileName, int pageNumber, int left, int top, int right, int bottom, int pageWidth, int pageHeight, string text, string textFieldName, string fieldToolTip, com.ms.wfc.ui.Font textFont, com.ms.wfc.ui.Color textColor)
		{
			getEngineeringSession().getEngineeringWorkspace().addTextFieldToPDF(getAutomationHook(), getSessionIdentifier(), pdfFileName, pageNumber, left, top, right, bottom, pageWidth, pageHeight, text, textFieldName, fieldToolTip, textFont, textColor);
		}

		public virtual void addTitleAndFooterToPDFPage(string pdfFileName, int pageNumber, int pageWidth, int pageHeight, string title, com.ms.wfc.ui.Font titleFont, com.ms.wfc.ui.Color titleColor, int spaceForTitle, string footer, com.ms.wfc.ui.Font footerFont, com.ms.wfc.ui.Color footerColor)
		{
			getEngineeringSession().getEngineeringWorkspace().addTitleAndFooterToPDFPage(getAutomationHook(), getSessionIdentifier(), pdfFileName, pageNumber, pageWidth, pageHeight, title, titleFont, titleColor, spaceForTitle, footer, footerFont, footerColor);
		}

		public virtual void addNonScrollableText(string pdfFileName, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, string PDFPageTitle, com.ms.wfc.ui.Font PDFPageTitleFont, com.ms.wfc.ui.Color PDFPageTitleColor, string PDFFooter, com.ms.wfc.ui.Font PDFFooterFont, com.ms.wfc.ui.Color PDFFooterColor, int pageNumber, int left, int top, int pageWidth, int pageHeight, string text, com.ms.wfc.ui.Font textFont, com.ms.wfc.ui.Color textColor)
		{
			getEngineeringSession().getEngineeringWorkspace().addNonScrollableText(getAutomationHook(), getSessionIdentifier(), pdfFileName, logoImagePath, logoWidth, logoHeight, logoLeft, logoTop, logoRight, logoBottom, PDFPageTitle, PDFPageTitleFont, PDFPageTitleColor, PDFFooter, PDFFooterFont, PDFFooterColor, pageNumber, left, top, pageWidth, pageHeight, text, textFont, textColor);
		}

		public virtual void publishImageToPDF(string imageToBePublished, string pdfPath, int pageWidth, int pageHeight, int imageWidth, int imageHeight, int left, int top, int right, int bottom, int pageNumber)
		{
			getEngineeringSession().getEngineeringWorkspace().publishImageToPDF(getAutomationHook(), getSessionIdentifier(), imageToBePublished, pdfPath, pageWidth, pageHeight, imageWidth, imageHeight, left, top, right, bottom, pageNumber);
		}
		
		private Object getAutomationHook()
		{
			Object result = AutomationContext.getSingleton().getHook();

			return result;
		}
		
		private string getSessionIdentifier()
		{
			string result = getEngineeringSession().getIdentifier().ToString();
			
			return result;
		}
	}
}
