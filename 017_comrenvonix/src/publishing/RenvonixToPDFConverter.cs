/*
 * Drives PDF publishing through one shared conversion context. publishToPDF picks a U3D file by
 * exploded-view or session-plus-configuration key, then createPDF passes layout, localized
 * strings, fonts, saved views and attachments to the context in stages; each stage runs only while
 * the error code is still NO_ERROR. Output paths are kept in static maps that every instance
 * shares. onPDFWizardClosed first closes windows whose titles name a previewed file, then
 * freeConverterData deletes the files the maps record and resets them. Smaller methods merge files
 * or add text, titles and images through the same context.
 */
namespace com.renvonix.publishing
{
	using PDFPublishItem = com.renvonix.engineering.PDFPublishItem;
	
	/// <summary> This class makes use of the services offered by the RenvonixToPDFConversionContext
	/// class to provide a main interface for PDF publishing. Server calls the methods of the
	/// PDF publishing module through this class. Sets up the pdf publishing environment. This 
	/// includes setting up of the appropriate fonts. It also packages the localized text
	/// into an appropriate string array that is handed to the publishing context.
	/// 
	/// This class also includes methods to close all passive preview windows that were opened
	/// by the PDF publishing module.
	/// 
	/// Furthermore, this class provides methods to delete all U3D files (including U3Ds resulting from
	/// exploded states) that were created by the server during an import or an export operation.
	/// 
	/// Finally, this class also deletes the PDF files that were created during the import/export
	/// operations. 
	/// 
	/// Business decision is to track all PDF files created. Delete all the created u3d files at the end
	/// of each import/export operation. Cancelling should cause the PDF files to be deleted at once.
	/// Closing the app should delete all PDF files created over the course of the apps run.
	/// </summary>
	/// <version>  	1.0, 10 Sep 2003
	/// </version>
	public class RenvonixToPDFConverter
	{
		/// <summary>
		/// Per-instance state, unlike the static maps below, which every converter shares.
		/// freeConverterData on any instance clears those maps for all of them.
		/// </summary>
		private System.Object automationHook;
		private System.String sessionIdentifier;
		
		/// <summary>
		/// Holds preview output only. Entries are added by addToPDFItemToFileMap after a successful
		/// preview, read by closePreviewedWindows, and deleted by freeConverterData.
		/// </summary>
		private static com.fenvovio.jgl.HashMap publishItemToPDFFilePath;
		/// <summary>
		/// Keys are sessionIdentifier joined directly with a configuration id. For example, session
		/// "A" and configID 7 give the key "A7", which publishToPDF then looks up.
		/// </summary>
		private static com.fenvovio.jgl.HashMap sessionIDConfigToU3DFilePath;
		private static com.fenvovio.jgl.HashMap explodedViewIDToExplodedViewU3DFilePath;
		/// <summary>
		/// Keys are Pairs of exploded view id and the publishInExplodedState flag, so one exploded
		/// view can hold two U3D paths, one for each state.
		/// </summary>
		private static com.fenvovio.jgl.HashMap explodedViewIDToExplodedStepsU3DFilePath;
		/// <summary>
		/// A plain sequence of paths, deleted by freeConverterData in the same way as the map
		/// values.
		/// </summary>
		private static com.fenvovio.jgl.Sequence extraPDFFiles;
		/// <summary>
		/// Results of getContextFromSelectedTemplate. MODEL_ONLY is also the fallback for template
		/// numbers the switch does not list.
		/// </summary>
		private const int MODEL_ONLY = 0;
		private const int EXPLODED_VIEW = 1;
		private const int EXPLODED_VIEW_STEPS = 2;
		/// <summary>
		/// VT_I4 and VT_BSTR are the COM variant type codes that SafeArray uses for integer and
		/// string elements. WM_CLOSE is the Win32 message that asks a window to close.
		/// </summary>
		private const int VT_I4 = 3;
		private const int VT_BSTR = 8;
		private const int WM_CLOSE = 0x0010;
		/// <summary>
		/// Static so that the EnumWindowsProc callback can read it. It holds the file name being
		/// matched during closePreviewedWindows and is reset to null afterwards.
		/// </summary>
		private static System.String currentWindowTitle;
		
		/// <summary>
		/// sessionID becomes the prefix of every session-plus-configuration key used by
		/// publishToPDF.
		/// </summary>
		public RenvonixToPDFConverter(System.Object pAutomationHook, System.String sessionID)
		{
			automationHook = pAutomationHook;
			sessionIdentifier = sessionID;
		}
		
		// method
		public virtual void  setAutomationHookAndSessionID(System.Object pAutomationHook, System.String sessionID)
		{
			// Only the instance fields change. The static maps keep their entries, so files
			// recorded under an earlier session are still deleted by freeConverterData.
			automationHook = pAutomationHook;
			sessionIdentifier = sessionID;
		}
		
		// method
		private System.String getErrorStringFromErrorCode(PDFPublishUtilsLib.ADToPDFErrorConstant errorCode)
		{
			// The getSingleton result is discarded. The static lookup turns the context's error
			// constant into the text that callers receive.
			System.String returnValue;
			PDFPublishingPackage.getSingleton();
			returnValue = PDFPublishingPackage.getStringFromErrorCode(errorCode);
			return returnValue;
		}
		
		// method
		public virtual void  freeConverterData()
		{
			// Each non-null collection has its files deleted, is cleared, and is then set to null.
			// The add methods recreate a map lazily, so publishing can start again afterwards.
			automationHook = null;
			if (explodedViewIDToExplodedStepsU3DFilePath != null)
			{
				deleteFilesFromCollection(explodedViewIDToExplodedStepsU3DFilePath);
				explodedViewIDToExplodedStepsU3DFilePath.clear();
				explodedViewIDToExplodedStepsU3DFilePath = null;
			}
			if (explodedViewIDToExplodedViewU3DFilePath != null)
			{
				deleteFilesFromCollection(explodedViewIDToExplodedViewU3DFilePath);
				explodedViewIDToExplodedViewU3DFilePath.clear();
				explodedViewIDToExplodedViewU3DFilePath = null;
			}
			if (publishItemToPDFFilePath != null)
			{
				deleteFilesFromCollection(publishItemToPDFFilePath);
				publishItemToPDFFilePath.clear();
				publishItemToPDFFilePath = null;
			}
			if (sessionIDConfigToU3DFilePath != null)
			{
				deleteFilesFromCollection(sessionIDConfigToU3DFilePath);
				sessionIDConfigToU3DFilePath.clear();
				sessionIDConfigToU3DFilePath = null;
			}
			if (extraPDFFiles != null)
			{
				deleteFilesFromCollection(extraPDFFiles);
				extraPDFFiles.clear();
				extraPDFFiles = null;
			}
			sessionIdentifier = null;
		}
		
		// method
		private void  deleteFilesFromCollection(System.Object fileCollection)
		{
			// For a HashMap only the values are treated as paths and keys are ignored. For a
			// Sequence each element is a path. Any other object is left alone. Null entries are
			// skipped, and the boolean from File.delete is not checked, so a file that is already
			// gone is passed over without error.
			if (fileCollection is com.fenvovio.jgl.HashMap)
			{
				com.fenvovio.jgl.HashMap mapParams = (com.fenvovio.jgl.HashMap) fileCollection;
				if (mapParams != null && mapParams.size() > 0)
				{
					com.fenvovio.jgl.HashMapIterator chmi = null;
					chmi = mapParams.begin();
					while (!chmi.atEnd())
					{
						System.String mapFilePath = null;
						mapFilePath = (System.String) chmi.value();
						if (mapFilePath != null)
						{
							java.io.File theFile = null;
							theFile = new java.io.File(mapFilePath);
							if (theFile != null)
							{
								theFile.delete();
							}
							theFile = null;
						}
						mapFilePath = null;
						chmi.advance();
					}
					chmi = null;
				}
			}
			else if (fileCollection is com.fenvovio.jgl.Sequence)
			{
				com.fenvovio.jgl.Sequence seqParams = (com.fenvovio.jgl.Sequence) fileCollection;
				if (seqParams != null && seqParams.size() > 0)
				{
					com.fenvovio.jgl.ForwardIterator fit = seqParams.start();
					while (!fit.atEnd())
					{
						System.String seqFilePath = null;
						seqFilePath = (System.String) fit.get();
						if (seqFilePath != null)
						{
							java.io.File theFile = null;
							theFile = new java.io.File(seqFilePath);
							if (theFile != null)
							{
								theFile.delete();
							}
							theFile = null;
						}
						seqFilePath = null;
						fit.advance();
					}
				}
			}
		}
		
		// method
		private void  createPDF(PDFPublishUtilsLib.IRenvonixToPDFConversionContext pdfConversionContext, System.String u3dFilePath, PDFPublishItem publishItem, System.String pdfFilePath, com.fenvovio.jgl.Array constituentFilePaths, com.fenvovio.jgl.Array additionalAttachFilePaths, int[] physicalPropertiesIDs, int[] designPropertiesIDs, System.String logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, bool publishLogoOnAllPages, bool isPerspective, int backgroundTopColor, int backgroundBottomColor, com.renvonix.geometry.PointXYZ cameraPosition, com.renvonix.geometry.PointXYZ targetPosition, double nearClippingPlaneDistanceFromCamera, double farClippingPlaneDistanceFromCamera, double fieldOfView, double orthoScaleFactor, double screenRatio, com.fenvovio.jgl.Sequence savedViewNamesToBePublished, com.fenvovio.jgl.Sequence savedViewNamesWithButtonsToBePublished, bool isXpressUser, System.String finalPDFFilePath, bool overwrite, int[] currentPageNumber, bool sendForReview, ref PDFPublishUtilsLib.ADToPDFErrorConstant errorCode)
		{
			// The five font structures are declared outside the try so the finally block can drop
			// them whatever path the method takes.
			PDFPublishUtilsLib.IRenvonixToPDFFontStructure stepsTextFontStruct = null;
			PDFPublishUtilsLib.IRenvonixToPDFFontStructure text1FontStruct = null;
			PDFPublishUtilsLib.IRenvonixToPDFFontStructure text2FontStruct = null;
			PDFPublishUtilsLib.IRenvonixToPDFFontStructure modelTitleFontStruct = null;
			PDFPublishUtilsLib.IRenvonixToPDFFontStructure footerFontStruct = null;
			
			// A null or empty U3D path, which is what the lookups return when nothing was
			// recorded, sets NOMODEL3D_ERROR and returns before the context is touched. The stages
			// after the layout call each check errorCode, so the first failure reported by the
			// context skips everything after it.
			try
			{
				// The U3D file contains all the 3D data required to build this PDF document. Without a
				// U3D file there is no 3D data, so we set the ErrorCode to be NOMODEL3D_ERROR and return.
				if (u3dFilePath == null || com.ms.vjsharp.lang.StringImpl.length(u3dFilePath) <= 0 || System.Object.ReferenceEquals(u3dFilePath, ""))
				{
					errorCode = PDFPublishUtilsLib.ADToPDFErrorConstant.NOMODEL3D_ERROR;
					return ;
				}
				// all measurements are in points from 72 points to a linear inch. measurements in
				// this order: left, top, right, bottom.
				pdfConversionContext.setPDFLayoutParameters(publishItem.model3DLeft, publishItem.model3DTop, publishItem.model3DRight, publishItem.model3DBottom, publishItem.pageWidth, publishItem.pageHeight, publishItem.marginLeft, publishItem.marginTop, publishItem.marginRight, publishItem.marginBottom, publishItem.selectedTemplate, ref errorCode);
				
				// Stage two sends localized strings, fonts, property ids and logo settings, and
				// runs only if setPDFLayoutParameters left NO_ERROR.
				if (errorCode.Equals(PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR))
				{
					// Get the localized strings so that we can put the localized strings in the U3D file.
					com.fenvovio.jgl.Array publishingValues = new com.fenvovio.jgl.Array();
					// The names and values lists are parallel. numValues comes from the values
					// list and the same index reads both, so the names list needs at least as many
					// entries and the same order.
					com.fenvovio.jgl.Array publishingValueNames = new com.fenvovio.jgl.Array();
					PDFPublishingPackage.getSingleton();
					PDFPublishingPackage.getLocalizedStringsForPDF(publishingValues, publishingValueNames);
					int numValues = 0;
					numValues = publishingValues.size();
					ms.com.SafeArray safeArrayOfValueNames = new ms.com.SafeArray(VT_BSTR, numValues);
					ms.com.SafeArray safeArrayOfValues = new ms.com.SafeArray(VT_I4, numValues);
					
					int i;
					for (i = 0; i < numValues; i++)
					{
						safeArrayOfValueNames.setString(i, (System.String) publishingValueNames.at(i));
						// Each localized value must be a java.lang.Integer; it is unboxed into the
						// VT_I4 array.
						safeArrayOfValues.setInt(i, ((java.lang.Integer) publishingValues.at(i)).intValue());
					}
					
					// One factory read per font. Each structure is then filled from the publish
					// item's matching font and colour.
					stepsTextFontStruct = pdfConversionContext.NewRenvonixToPDFFont;
					text1FontStruct = pdfConversionContext.NewRenvonixToPDFFont;
					text2FontStruct = pdfConversionContext.NewRenvonixToPDFFont;
					modelTitleFontStruct = pdfConversionContext.NewRenvonixToPDFFont;
					footerFontStruct = pdfConversionContext.NewRenvonixToPDFFont;
					setFontStructure(stepsTextFontStruct, publishItem.stepsTextFont, publishItem.stepsTextColor);
					setFontStructure(text1FontStruct, publishItem.text1Font, publishItem.text1Color);
					setFontStructure(text2FontStruct, publishItem.text2Font, publishItem.text2Color);
					setFontStructure(modelTitleFontStruct, publishItem.modelTitleFont, publishItem.modelTitleColor);
					setFontStructure(footerFontStruct, publishItem.footerFont, publishItem.footerColor);
					ms.com.SafeArray physicalPropertiesIDsSafeArray = null;
					ms.com.SafeArray designPropertiesIDsSafeArray = null;
					int physIndx;
					// A null or empty id list produces a null SafeArray, and the context receives
					// null for that argument.
					if (physicalPropertiesIDs != null && physicalPropertiesIDs.Length > 0)
					{
						physicalPropertiesIDsSafeArray = new ms.com.SafeArray(VT_I4, physicalPropertiesIDs.Length);
						for (physIndx = 0; physIndx < physicalPropertiesIDs.Length; physIndx++)
						{
							physicalPropertiesIDsSafeArray.setInt(physIndx, physicalPropertiesIDs[physIndx]);
						}
					}
					int desIndx;
					if (designPropertiesIDs != null && designPropertiesIDs.Length > 0)
					{
						designPropertiesIDsSafeArray = new ms.com.SafeArray(VT_I4, designPropertiesIDs.Length);
						for (desIndx = 0; desIndx < designPropertiesIDs.Length; desIndx++)
						{
							designPropertiesIDsSafeArray.setInt(desIndx, designPropertiesIDs[desIndx]);
						}
					}
					
					// Pass the language pack to the publishing context
					System.Array idsForPhysical = (physicalPropertiesIDsSafeArray == null)?null:physicalPropertiesIDsSafeArray.toIntArray();
					// The SafeArrays are turned into System.Array values because the context's
					// parameters are passed by ref.
					System.Array idsForDesign = (designPropertiesIDsSafeArray == null)?null:designPropertiesIDsSafeArray.toIntArray();
					System.Array numericValuesArray = safeArrayOfValues.toIntArray();
					System.Array textValuesArray = safeArrayOfValueNames.toStringArray();
						
					pdfConversionContext.setPDFPublishingParameters(ref idsForPhysical, ref idsForDesign, publishItem.explodedViewID, publishItem.addSteps, publishItem.modelTitle, modelTitleFontStruct, publishItem.footer, footerFontStruct, publishItem.text1, text1FontStruct, publishItem.text2, text2FontStruct, stepsTextFontStruct, ref numericValuesArray, ref textValuesArray, numValues, logoImagePath, logoWidth, logoHeight, logoLeft, logoTop, logoRight, logoBottom, publishLogoOnAllPages, isXpressUser, ref errorCode);
				}
				
				// setSavedViewsParameters takes no error code, so this check and the next one both
				// see the value left by stage two.
				if (errorCode.Equals(PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR))
				{
					// Plop the saved view names into an array, then push the result down into the
					// context.
					ms.com.SafeArray namesSafeArray = null;
					// Names are copied in the order the sequence enumerates them, so the array
					// index follows sequence order. A null or empty sequence leaves the array
					// null.
					if (savedViewNamesToBePublished != null && savedViewNamesToBePublished.size() > 0)
					{
						namesSafeArray = new ms.com.SafeArray(VT_BSTR, savedViewNamesToBePublished.size());
						java.util.Enumeration e = savedViewNamesToBePublished.elements();
						int currentIndex = 0;
						System.String currentValue;
						while (e.hasMoreElements())
						{
							currentValue = (System.String) e.nextElement();
							namesSafeArray.setString(currentIndex, currentValue);
							currentIndex++;
						}
					}
					
					// Plop the saved view names with buttons into an array, then push the result
					// down into the context.
					ms.com.SafeArray namesWithButtonsSafeArray = null;
					// The same copy is made for views that get buttons, kept as a separate array.
					if (savedViewNamesWithButtonsToBePublished != null && savedViewNamesWithButtonsToBePublished.size() > 0)
					{
						namesWithButtonsSafeArray = new ms.com.SafeArray(VT_BSTR, savedViewNamesWithButtonsToBePublished.size());
						java.util.Enumeration enm2 = savedViewNamesWithButtonsToBePublished.elements();
						int currentBtnIndx = 0;
						System.String currentBtnValue;
						while (enm2.hasMoreElements())
						{
							currentBtnValue = (System.String) enm2.nextElement();
							namesWithButtonsSafeArray.setString(currentBtnIndx, currentBtnValue);
							currentBtnIndx++;
						}
					}
					
					System.Array theSavedViewsNamesArray = (namesSafeArray == null)?null:namesSafeArray.toStringArray();
					System.Array theSavedViewsNamesWithButtonsArray = (namesWithButtonsSafeArray == null)?null:namesWithButtonsSafeArray.toStringArray();
					// Opacities are always passed as null.
					System.Array theOpacitiesArray = null;
		
					pdfConversionContext.setSavedViewsParameters(ref theSavedViewsNamesArray, ref theSavedViewsNamesWithButtonsArray, ref theOpacitiesArray);
				}

				if (errorCode.Equals(PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR))
				{
					// Constituent and attachment lists are converted independently, and either
					// stays null when its list is null or empty.
					ms.com.SafeArray empiricalSafeArray = null;
					ms.com.SafeArray otherConstituentsSafeArray = null;
					if ((constituentFilePaths != null && constituentFilePaths.size() > 0) || (additionalAttachFilePaths != null && additionalAttachFilePaths.size() > 0))
					{
						if (constituentFilePaths != null && constituentFilePaths.size() > 0)
						{
							empiricalSafeArray = new ms.com.SafeArray(VT_BSTR, constituentFilePaths.size());
							int index = 0;
							com.fenvovio.jgl.ArrayIterator ait1 = constituentFilePaths.begin();
							while (!ait1.atEnd())
							{
								empiricalSafeArray.setString(index, (System.String) ait1.get());
								index++;
								ait1.advance();
							}
						}
						if (additionalAttachFilePaths != null && additionalAttachFilePaths.size() > 0)
						{
							otherConstituentsSafeArray = new ms.com.SafeArray(VT_BSTR, additionalAttachFilePaths.size());
							int index = 0;
							com.fenvovio.jgl.ArrayIterator ait2 = additionalAttachFilePaths.begin();
							while (!ait2.atEnd())
							{
								otherConstituentsSafeArray.setString(index, (System.String) ait2.get());
								index++;
								ait2.advance();
							}
						}
					}
					System.Array emConstituentsArray = (empiricalSafeArray == null)?null:empiricalSafeArray.toStringArray();
					System.Array otherConstituentsArray = (otherConstituentsSafeArray == null)?null:otherConstituentsSafeArray.toStringArray();
					// The file is written to pdfFilePath, which is a temp file for previews.
					// finalPDFFilePath carries the caller's requested path. currentPageNumber[0]
					// is passed by ref, so the context can write a page number back into the
					// caller's one-element array.
					pdfConversionContext.publishToPDF(u3dFilePath, pdfFilePath, ref emConstituentsArray, ref otherConstituentsArray, publishItem.posterImageFileName, isPerspective, backgroundTopColor, backgroundBottomColor, cameraPosition.x, cameraPosition.y, cameraPosition.z, targetPosition.x, targetPosition.y, targetPosition.z, nearClippingPlaneDistanceFromCamera, farClippingPlaneDistanceFromCamera, fieldOfView, orthoScaleFactor, screenRatio, finalPDFFilePath, overwrite, ref currentPageNumber[0], sendForReview, ref errorCode);
				}
			}
			catch (System.Exception)
			{
				// If the context had already reported an error before the exception, the exception
				// is swallowed and the caller sees the error code. With NO_ERROR still set, the
				// exception is rethrown unchanged.
				if (errorCode.Equals(PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR))
				{
					throw;
				}
			}
			finally
			{
				// Only the local references are dropped; nothing is released on the context.
				stepsTextFontStruct = null;
				text1FontStruct = null;
				text2FontStruct = null;
				modelTitleFontStruct = null;
				footerFontStruct = null;
			}
		}
		
		// method
		private void  setFontStructure(PDFPublishUtilsLib.IRenvonixToPDFFontStructure fontStruct, com.ms.wfc.ui.Font font, com.ms.wfc.ui.Color textColor)
		{
			// A null structure or font leaves the structure as the factory made it. Colour
			// channels 0–255 are scaled to 0.0–1.0: red 255 gives 1.0 and green 51 gives 0.2.
			if (fontStruct != null && font != null)
			{
				fontStruct.FontName = font.getName();
				fontStruct.FontSize = com.ms.vjsharp.util.Utilities.floatToInt(font.getSize());
				fontStruct.IsBold = font.getBold();
				fontStruct.IsUnderline = font.getUnderline();
				fontStruct.IsItalic = font.getItalic();
				fontStruct.IsStrikeOut = font.getStrikeout();
				fontStruct.SetFontColor(textColor.getRed() / 255.0, textColor.getGreen() / 255.0, textColor.getBlue() / 255.0);
			}
		}
		
		private void closePreviewedWindows()
		{
			// For each previewed file, the text after the last backslash becomes the title to
			// find. For example, "tmp\pdf42.pdf" gives "pdf42.pdf". With no backslash, lastIndexOf
			// returns -1, the substring starts at 0, and the whole path is used. One full
			// top-level window enumeration runs for each file.
			if (publishItemToPDFFilePath != null && publishItemToPDFFilePath.size() > 0)
			{
				com.fenvovio.jgl.HashMapIterator chmi = publishItemToPDFFilePath.begin();
				while (!chmi.atEnd())
				{
					System.String pdfFilePath = null;
					pdfFilePath = (System.String) chmi.value();
					int nLastIndex = - 1;
					nLastIndex = com.ms.vjsharp.lang.StringImpl.lastIndexOf(pdfFilePath, "\\");
					currentWindowTitle = com.ms.vjsharp.lang.StringImpl.substring(pdfFilePath, nLastIndex + 1, com.ms.vjsharp.lang.StringImpl.length(pdfFilePath));
					com.ms.win32.User32.EnumWindows(new EnumWindowsProc(this), 0);
					
					chmi.advance();
				}
				// Reset so the callback never matches a stale name outside this method.
				currentWindowTitle = null;
			}
		}
		
		/// <summary>
		/// Publishes the item to PDFFilePath, or, for a preview, to a file in the temp folder that
		/// is tracked until freeConverterData. The 3D data is the U3D file recorded for the exploded
		/// view, or for the session and configuration. An error comes back in publishingError[0].
		/// </summary>
		public virtual void  publishToPDF(bool preview, System.String PDFFilePath, bool overwrite, com.fenvovio.jgl.Array constituentFilePaths, com.fenvovio.jgl.Array additionalAttachFilePaths, int[] physicalPropertiesIDs, int[] designPropertiesIDs, System.String logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, bool publishLogoOnAllPages, PDFPublishItem itemToBePublished, bool isPerspective, int backgroundTopColor, int backgroundBottomColor, com.renvonix.geometry.PointXYZ cameraPosition, com.renvonix.geometry.PointXYZ targetPosition, double nearClippingPlaneDistanceFromCamera, double farClippingPlaneDistanceFromCamera, double fieldOfView, double orthoScaleFactor, double screenRatio, com.fenvovio.jgl.Sequence savedViewNamesToBePublished, com.fenvovio.jgl.Sequence savedViewNamesWithButtonsToBePublished, bool isXpressUser, System.String[] publishingError, bool launchPDF, bool sendForReview)
		{
			// Plain models use the session-plus-configuration map. Exploded views use the steps
			// map, keyed by view id and exploded state, when steps are added, and the
			// exploded-view map otherwise. A missing entry yields null, which createPDF reports as
			// NOMODEL3D_ERROR.
			System.String u3dFilePath;
			if (!itemToBePublished.isExplodedView)
				u3dFilePath = getU3DFilePathFromSessionIDConfig(sessionIdentifier + itemToBePublished.configID);
			else if (itemToBePublished.addSteps)
				u3dFilePath = getExplodedStepsU3DFilePathFromExplodedViewID(itemToBePublished.explodedViewID, itemToBePublished.publishInExplodedState);
			else
				u3dFilePath = getExplodedViewU3DFilePathFromExplodedViewID(itemToBePublished.explodedViewID);
			// For a preview, createTempFile makes a new empty file whose name starts with "pdf"
			// and ends in ".pdf" in the temp folder, and its path becomes the output. Otherwise
			// the caller's path is used.
			System.String pdfFilePath = preview ? java.io.File.createTempFile("pdf", ".pdf").getPath() : PDFFilePath;
			// A one-element array lets createPDF return the page number through its ref argument.
			int[] currentPageNumber = new int[1];
			PDFPublishUtilsLib.ADToPDFErrorConstant errorCode = PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR;
			createPDF(getPDFConversionContext(), u3dFilePath, itemToBePublished, pdfFilePath, constituentFilePaths, additionalAttachFilePaths, physicalPropertiesIDs, designPropertiesIDs, logoImagePath, logoWidth, logoHeight, logoLeft, logoTop, logoRight, logoBottom, publishLogoOnAllPages, isPerspective, backgroundTopColor, backgroundBottomColor, cameraPosition, targetPosition, nearClippingPlaneDistanceFromCamera, farClippingPlaneDistanceFromCamera, fieldOfView, orthoScaleFactor, screenRatio, savedViewNamesToBePublished, savedViewNamesWithButtonsToBePublished, isXpressUser, PDFFilePath, overwrite, currentPageNumber, sendForReview, ref errorCode);
			// On error the message goes into publishingError[0] and the method returns, so the
			// preview is neither recorded nor opened. The caller's array needs at least one slot.
			if (!errorCode.Equals(PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR))
			{
				publishingError[0] = getErrorStringFromErrorCode(errorCode);
				return ;
			}
			// Only previews are recorded, so they are the files that closePreviewedWindows looks
			// for and freeConverterData deletes.
			if (preview)
				addToPDFItemToFileMap(itemToBePublished, pdfFilePath);
			if (launchPDF)
				PDFPublishingPackage.openPDFFile(pdfFilePath);
		}
		
		/// <summary>
		/// Returns null when the merge succeeds, or the localized error text otherwise. The string
		/// array is passed as System.Array because the context takes it by ref.
		/// </summary>
		public virtual System.String mergePDFs(System.String[] pdfFilePaths, System.String outputFilePath)
		{
			System.Array paths = pdfFilePaths;
			PDFPublishUtilsLib.ADToPDFErrorConstant errorCode = PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR;
			getPDFConversionContext().mergePDFs(ref paths, outputFilePath, ref errorCode);
			return errorCode.Equals(PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR) ? null : getErrorStringFromErrorCode(errorCode);
		}
		
		/// <summary>
		/// Forwards to the context with a font structure built by newFontStructure. The error code
		/// is local to this method.
		/// </summary>
		public virtual void  addTextFieldToPDF(System.String pdfFileName, int pageNumber, int left, int top, int right, int bottom, int pageWidth, int pageHeight, System.String text, System.String textFieldName, System.String fieldToolTip, com.ms.wfc.ui.Font textFont, com.ms.wfc.ui.Color textColor)
		{
			PDFPublishUtilsLib.IRenvonixToPDFConversionContext context = getPDFConversionContext();
			PDFPublishUtilsLib.ADToPDFErrorConstant errorCode = PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR;
			context.addTextField(pdfFileName, pageNumber, left, top, right, bottom, pageWidth, pageHeight, text, textFieldName, fieldToolTip, newFontStructure(context, textFont, textColor), ref errorCode);
		}
		
		/// <summary>
		/// Builds separate font structures for the title and the footer, then forwards both in one
		/// context call.
		/// </summary>
		public virtual void  addTitleAndFooterToPDFPage(System.String pdfFileName, int pageNumber, int pageWidth, int pageHeight, System.String title, com.ms.wfc.ui.Font titleFont, com.ms.wfc.ui.Color titleColor, int spaceForTitle, System.String footer, com.ms.wfc.ui.Font footerFont, com.ms.wfc.ui.Color footerColor)
		{
			PDFPublishUtilsLib.IRenvonixToPDFConversionContext context = getPDFConversionContext();
			PDFPublishUtilsLib.ADToPDFErrorConstant errorCode = PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR;
			context.addTitleAndFooter(pdfFileName, pageNumber, pageWidth, pageHeight, title, newFontStructure(context, titleFont, titleColor), spaceForTitle, footer, newFontStructure(context, footerFont, footerColor), ref errorCode);
		}
		
		/// <summary>
		/// Three font structures are built, for page title, footer and body text, each from its own
		/// font and colour.
		/// </summary>
		public virtual void  addNonScrollableText(System.String pdfFileName, System.String logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, System.String pageTitle, com.ms.wfc.ui.Font pageTitleFont, com.ms.wfc.ui.Color pageTitleColor, System.String footer, com.ms.wfc.ui.Font footerFont, com.ms.wfc.ui.Color footerColor, int pageNumber, int left, int top, int pageWidth, int pageHeight, System.String text, com.ms.wfc.ui.Font textFont, com.ms.wfc.ui.Color textColor)
		{
			PDFPublishUtilsLib.IRenvonixToPDFConversionContext context = getPDFConversionContext();
			PDFPublishUtilsLib.ADToPDFErrorConstant errorCode = PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR;
			context.addNonScrollableText(pdfFileName, logoImagePath, logoWidth, logoHeight, logoLeft, logoTop, logoRight, logoBottom, pageTitle, newFontStructure(context, pageTitleFont, pageTitleColor), footer, newFontStructure(context, footerFont, footerColor), pageNumber, left, top, pageWidth, pageHeight, text, newFontStructure(context, textFont, textColor), ref errorCode);
		}
		
		/// <summary>
		/// Passes the image and page geometry straight to the context.
		/// </summary>
		public virtual void  publishImageToPDF(System.String imageToBePublished, System.String pdfPath, int pageWidth, int pageHeight, int imageWidth, int imageHeight, int left, int top, int right, int bottom, int pageNumber)
		{
			PDFPublishUtilsLib.ADToPDFErrorConstant errorCode = PDFPublishUtilsLib.ADToPDFErrorConstant.NO_ERROR;
			getPDFConversionContext().publishImage(imageToBePublished, pdfPath, pageWidth, pageHeight, imageWidth, imageHeight, left, top, right, bottom, pageNumber, ref errorCode);
		}
		
		/// <summary>
		/// The wizard is done: its preview windows are closed and the files it made are deleted.
		/// </summary>
		public virtual void  onPDFWizardClosed()
		{
			// Windows must be closed first, because freeConverterData sets
			// publishItemToPDFFilePath to null. After that, closePreviewedWindows would find no
			// file names to match.
			closePreviewedWindows();
			freeConverterData();
		}
		
		private PDFPublishUtilsLib.IRenvonixToPDFConversionContext getPDFConversionContext()
		{
			// Initializes the publishing package on first use, so any public method can be called
			// first.
			if (!PDFPublishingPackage.isClassInitialized())
				PDFPublishingPackage.initializeClass();
			return PDFPublishingPackage.getSingleton().getPDFConversionContext();
		}
		
		private PDFPublishUtilsLib.IRenvonixToPDFFontStructure newFontStructure(PDFPublishUtilsLib.IRenvonixToPDFConversionContext context, com.ms.wfc.ui.Font font, com.ms.wfc.ui.Color color)
		{
			// Fills a fresh structure from the factory. A null font leaves it unfilled, as in
			// setFontStructure.
			PDFPublishUtilsLib.IRenvonixToPDFFontStructure fontStruct = context.NewRenvonixToPDFFont;
			setFontStructure(fontStruct, font, color);
			return fontStruct;
		}
		
		// method
		private class EnumWindowsProc : com.ms.win32.WNDENUMPROC
		{
			/// <summary>
			/// Held only to pass to the child-window callbacks; the match itself reads the static
			/// currentWindowTitle.
			/// </summary>
			private RenvonixToPDFConverter converter;

			/// <summary>
			/// Returning false ends the enumeration this callback belongs to, and returning true
			/// continues it.
			/// </summary>
			public override bool wndenumproc(int hwnd, int lparam)
			{
				java.lang.StringBuffer buffer = new java.lang.StringBuffer(256);
				// Titles are read into a 256-character buffer, and the length passed to
				// GetWindowText is capacity plus one.
				com.ms.win32.User32.GetWindowText(hwnd, buffer, buffer.capacity() + 1);
				System.String title = com.ms.vjsharp.lang.StringImpl.createString(buffer);
				
				bool returnValue;
				// A window qualifies only if its title contains lowercase "pdf" and the current
				// file name. Both tests are case-sensitive substring searches.
				if (com.ms.vjsharp.lang.StringImpl.length(title) > 0 && com.ms.vjsharp.lang.StringImpl.indexOf(title, "pdf") >= 0)
				{
					if (com.ms.vjsharp.lang.StringImpl.indexOf(title, currentWindowTitle) >= 0)
					{
						// Closes the matching window and stops scanning at this level.
						com.ms.win32.User32.SendMessage(hwnd, WM_CLOSE, 0, 0);
						returnValue = false;
						return returnValue;
					}
					// Titles that contain "pdf" but not the file name have their child windows
					// searched with a new callback. That search's result is not used, so the outer
					// scan still returns true and continues.
					com.ms.win32.User32.EnumChildWindows(hwnd, new EnumWindowsProc(converter), 0);
				}
				buffer = null;
				title = null;
				returnValue = true;
				return returnValue;
			}
			
			public EnumWindowsProc(RenvonixToPDFConverter converter)
			{
				this.converter = converter;
			}
		}
		
		// method
		private void  addToPDFItemToFileMap(PDFPublishItem pdfItem, System.String pdfFilePath)
		{
			// Null or empty arguments are ignored. The map is created on first use.
			if (pdfItem == null || pdfFilePath == null || com.ms.vjsharp.lang.StringImpl.length(pdfFilePath) <= 0 || System.Object.ReferenceEquals(pdfFilePath, ""))
				return ;
			if (publishItemToPDFFilePath == null)
			{
				publishItemToPDFFilePath = new com.fenvovio.jgl.HashMap();
			}
			publishItemToPDFFilePath.add(pdfItem, pdfFilePath);
		}
		
		// method
		private void  addToSessionIDConfigToU3DFileMap(System.String sessionIDConfig, System.String u3dFilePath)
		{
			// Both the key and the path must be non-empty, or nothing is recorded.
			if (sessionIDConfig == null || com.ms.vjsharp.lang.StringImpl.length(sessionIDConfig) <= 0 || System.Object.ReferenceEquals(sessionIDConfig, "") || u3dFilePath == null || com.ms.vjsharp.lang.StringImpl.length(u3dFilePath) <= 0 || System.Object.ReferenceEquals(u3dFilePath, ""))
				return ;
			if (sessionIDConfigToU3DFilePath == null)
			{
				sessionIDConfigToU3DFilePath = new com.fenvovio.jgl.HashMap();
			}
			sessionIDConfigToU3DFilePath.add(sessionIDConfig, u3dFilePath);
		}
		
		// method
		private void  addToExplodedViewIDToExplodedViewU3DMap(System.String explodedViewID, System.String u3dFilePath)
		{
			// Same guard as the other add methods; the key is the exploded view id alone.
			if (explodedViewID == null || com.ms.vjsharp.lang.StringImpl.length(explodedViewID) <= 0 || System.Object.ReferenceEquals(explodedViewID, "") || u3dFilePath == null || com.ms.vjsharp.lang.StringImpl.length(u3dFilePath) <= 0 || System.Object.ReferenceEquals(u3dFilePath, ""))
				return ;
			if (explodedViewIDToExplodedViewU3DFilePath == null)
			{
				explodedViewIDToExplodedViewU3DFilePath = new com.fenvovio.jgl.HashMap();
			}
			explodedViewIDToExplodedViewU3DFilePath.add(explodedViewID, u3dFilePath);
		}
		
		// method
		private void  addToExplodedViewIDToExplodedStepsU3DMap(System.String explodedViewID, System.String u3dFilePath, bool publishInExplodedState)
		{
			if (explodedViewID == null || com.ms.vjsharp.lang.StringImpl.length(explodedViewID) <= 0 || System.Object.ReferenceEquals(explodedViewID, "") || u3dFilePath == null || com.ms.vjsharp.lang.StringImpl.length(u3dFilePath) <= 0 || System.Object.ReferenceEquals(u3dFilePath, ""))
				return ;
			if (explodedViewIDToExplodedStepsU3DFilePath == null)
			{
				explodedViewIDToExplodedStepsU3DFilePath = new com.fenvovio.jgl.HashMap();
			}
			// The key must be built the same way, from the id and a Boolean of the same flag, as
			// in getExplodedStepsU3DFilePathFromExplodedViewID.
			explodedViewIDToExplodedStepsU3DFilePath.add(new com.fenvovio.jgl.Pair(explodedViewID, new java.lang.Boolean(publishInExplodedState)), u3dFilePath);
		}
		
		// method
		private System.String getPDFFilePathFromPublishItem(PDFPublishItem publishItem)
		{
			// Returns null when no map exists yet or when find reaches the end, meaning the item
			// was not recorded.
			System.String returnValue;
			if (publishItemToPDFFilePath == null)
				returnValue = null;
			else
			{
				com.fenvovio.jgl.HashMapIterator chmi = null;
				System.String theDocFilePath = null;
				chmi = publishItemToPDFFilePath.find(publishItem);
				if (!chmi.atEnd())
				{
					theDocFilePath = (System.String) chmi.value();
				}
				returnValue = theDocFilePath;
			}
			return returnValue;
		}
		
		// method
		private System.String getU3DFilePathFromSessionIDConfig(System.String sessionIDConfig)
		{
			// Returns null for an empty key or an absent map; otherwise returns whatever the map
			// lookup gives.
			System.String returnValue;
			if (sessionIDConfig == null || com.ms.vjsharp.lang.StringImpl.length(sessionIDConfig) <= 0 || System.Object.ReferenceEquals(sessionIDConfig, ""))
				returnValue = null;
			else if (sessionIDConfigToU3DFilePath == null)
				returnValue = null;
			else
			{
				returnValue = (System.String) sessionIDConfigToU3DFilePath.get(sessionIDConfig);
			}
			return returnValue;
		}
		
		// method
		private System.String getExplodedViewU3DFilePathFromExplodedViewID(System.String explodedViewID)
		{
			// Same pattern as the session lookup, against the exploded-view map.
			System.String returnValue;
			if (explodedViewID == null || com.ms.vjsharp.lang.StringImpl.length(explodedViewID) <= 0 || System.Object.ReferenceEquals(explodedViewID, ""))
				returnValue = null;
			else if (explodedViewIDToExplodedViewU3DFilePath == null)
				returnValue = null;
			else
			{
				returnValue = (System.String) explodedViewIDToExplodedViewU3DFilePath.get(explodedViewID);
			}
			return returnValue;
		}
		
		// method
		private System.String getExplodedStepsU3DFilePathFromExplodedViewID(System.String explodedViewID, bool publishInExplodedState)
		{
			// Builds the same Pair key as addToExplodedViewIDToExplodedStepsU3DMap, so each
			// exploded state resolves to its own file.
			System.String returnValue;
			if (explodedViewID == null || com.ms.vjsharp.lang.StringImpl.length(explodedViewID) <= 0 || System.Object.ReferenceEquals(explodedViewID, ""))
				returnValue = null;
			else if (explodedViewIDToExplodedStepsU3DFilePath == null)
				returnValue = null;
			else
			{
				returnValue = (System.String) explodedViewIDToExplodedStepsU3DFilePath.get(new com.fenvovio.jgl.Pair(explodedViewID, new java.lang.Boolean(publishInExplodedState)));
			}
			return returnValue;
		}
		
		// method
		private int getContextFromSelectedTemplate(int selectedTemplate)
		{
			// Templates 1 and 2 give MODEL_ONLY, 8 and 9 give EXPLODED_VIEW, and 16 and 17 give
			// EXPLODED_VIEW_STEPS.
			int theContext = 0;

			// Any unlisted template falls through with theContext still 0. For example, template 5
			// returns 0, the same value as MODEL_ONLY.
			switch (selectedTemplate)
			{//switch

				// model plus title
				case 1:
				case 2:
					theContext = MODEL_ONLY;
					break;

				// exploded
				case 8:
				case 9:
					theContext = EXPLODED_VIEW;
					break;

				// steps
				case 16:
				case 17:
					theContext = EXPLODED_VIEW_STEPS;
					break;

			}//switch

			return theContext;
		}
	}
}
