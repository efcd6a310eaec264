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
			PDFPublishUtilsLib.ADToPDFErrorConstant errorCode_local = (PDFPublishUtilsLib.ADToPDFErrorConstant)0;
			
			PDFPublishingPackage.getSingleton().getPDFConversionContext().getPDFPrinterDC(hParent, paperWidth, paperHeight, (PDFPublishUtilsLib.PrintLayouts)layout, ref  printer_local, ref  __ret_hDC[0], ref  errorCode_local);
			
			printer[0] = (int)printer_local;
			errorCode[0] = (int)errorCode_local;

			int result = __ret_hDC[0];

			return result;
		}
		
		private Object getAutomationHook()
		{
			Object result = AutomationContext.getSingleton().getHook();

			return result;
		}
		
		private string getSessionIdentifier()
		{
			string result = ((IReplicatingSession) getEngineeringSession()).getIdentifier().ToString();
			
			return result;
		}
	}
}
