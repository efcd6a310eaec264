/*
 * Imports a chosen file by routing it on its extension. Add-ons get the first chance to take the
 * file. DWG and DXF files get a units page, STEP files are scanned for their schema header, and
 * image files open in an image editor. Other CAD formats may get an options page before an import
 * mediator builds a new design or drawing session, or adds an inclusion to an open assembly. Entry
 * points start from a file dialog, a single file name or a list of names, and the overload taking
 * a java.io.File and ImportFileOperationOptions does the import for the built-in formats. Statics
 * shared across calls hold the last folder, the filter index, the filter descriptions of the last
 * dialog, the open callback and any warnings left by STEP schema analysis, which the name-based
 * import moves into the caller's Out and clears.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using java;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.design.app;
using com.renvonix.drawing;
using com.renvonix.design;
using com.renvonix.net;
using com.renvonix.engineering.client;
using com.renvonix.app;
using com.renvonix.design.client;
using com.renvonix.client;
using com.ms.vjsharp;
using ApplicationContext = com.renvonix.utils.ApplicationContext;
namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Imports external CAD and image files into design, drawing and image editors.
	/// </summary>
	public class  ImportFileHelper
	{
        /// <summary>
        /// Extension constants are compared with the extension after ToLower, so they must stay
        /// lowercase to match.
        /// </summary>
        private static readonly String IGS_EXTENSION = "igs";

        private static readonly String OPEN_NURBS_EXTENSION = "3dm";

        private static readonly String STP_EXTENSION = "stp";

        /// <summary>
        /// Both stp and step go through the same STEP schema scan.
        /// </summary>
        private static readonly String STEP_EXTENSION = "step";

        private static readonly String SAT_EXTENSION = "sat";

		private static readonly String DWG_EXTENSION = "dwg";

        private static readonly String DXF_EXTENSION = "dxf";

        private static readonly String CGM_EXTENSION = "cgm";

        /// <summary>
        /// Marker searched for in the buffered STEP statement text; a schema tag only counts when
        /// it appears after this marker.
        /// </summary>
        private static readonly String FILE_SCHEMA_STRING = "FILE_SCHEMA";

        /// <summary>
        /// This tag, found after the FILE_SCHEMA marker, selects the native STEP file type.
        /// </summary>
        private static readonly String RENVONIX_STRING = "RENVONIX";

        /// <summary>
        /// Passed as the line limit to determineSTEPFileType, whose loop runs while idx &lt;=
        /// limit, so up to 201 lines are read before giving up.
        /// </summary>
        private const int NUM_STEP_FILE_LINES_FOR_TYPE_FIND  = 200;

        /// <summary>
        /// Known schema text; finding it or AP_214_STRING after FILE_SCHEMA suppresses the schema
        /// warning messages. Matching is ordinal, so spacing and case must agree exactly.
        /// </summary>
        private static readonly String AP_203_STRING = "AUTOMOTIVE_DESIGN [{ 1 0 10303 214 1 1 1 1 }]";

        /// <summary>
        /// Besides being a known schema, this text is reported to the user as the schema used to
        /// interpret a STEP file whose header names another schema.
        /// </summary>
        private static readonly String AP_214_STRING = "CONFIG_CONTROL_DESIGN [{ 1 0 10303 214 1 1 1 1 }]";

        public const int defaultAcadUnit = 3;

        public const bool defaultAcadMaintainViewportProjection = true;

        public const bool defaultAcadImportOnlyVisibleLayers = true;

        private static String initialDirectory = null; // initialized from user profile on first add
	
		private static int filterIndex = 0; // default to the first filter

        /// <summary>
        /// Warnings left by analyzeForFileSchema for the import in progress; null when none are
        /// pending, and moved into the caller's Out and reset to null by the name-based importFile.
        /// </summary>
        private static com.fenvovio.jgl.Array messages;
        /// <summary>
        /// Predicate handed to the editor launch calls after a new session is imported; set by
        /// setImportCallback.
        /// </summary>
        private static com.fenvovio.jgl.UnaryPredicate callback;

        /// <summary>
        /// Read once when the class is initialized, from the machine-level environment; only the
        /// exact, case-sensitive value "true" turns it on, after which the dialog offers only DWG
        /// and DXF filters and every other extension is rejected.
        /// </summary>
        private static readonly bool onlyDWGAllowed = Environment.GetEnvironmentVariable("RENVONIX_ONLY_DWG", EnvironmentVariableTarget.Machine) == "true";

        /// <summary>
        /// Descriptions of the filters in the last import dialog, in dialog order, so FilterIndex -
        /// 1 finds the chosen one; rebuilt by populateFilterDescriptions each time a dialog is
        /// prepared.
        /// </summary>
        private static com.fenvovio.jgl.Array filterStrings = new com.fenvovio.jgl.Array();

        /// <summary>
        /// Convenience overload that takes the progress key from the browser and otherwise behaves
        /// like the dialog-driven overload below.
        /// </summary>
        public static bool importFile(StandardBrowser browser, Out @out, String[] warningMessage)
        {
            IBusyBodyContextObject busyBodyKey;
            bool rc;
            busyBodyKey = browser.getBusyBodyContextObject();
            rc = importFile(browser, @out, warningMessage, busyBodyKey);
            return rc;
        }


        /// <summary>
        /// Shows an open dialog for one existing file, remembers the chosen filter and passes the
        /// file name with its filter description to the name-based import. Returns false when the
        /// dialog is cancelled, otherwise the import result.
        /// </summary>
        public static bool importFile(StandardBrowser browser, Out @out, String[] warningMessage, IBusyBodyContextObject busyBodyKey)            
        {
            bool rc = false;

            System.Windows.Forms.OpenFileDialog openFileDlg = new System.Windows.Forms.OpenFileDialog();
            openFileDlg.DefaultExt = LString.getLocalizedString("RENVONIX_STP");
            if (onlyDWGAllowed)
            {
                openFileDlg.Filter = ensureCorrectFilter("AutoCAD® DWG files (*.dwg)|*.dwg|AutoCAD® DXF files (*.dxf)|*.dxf|All files (*.*)|*.*");
                populateFilterDescriptions(openFileDlg.Filter);
            }
            else
            {
                
                // Add-on filters are appended directly with no separator added here, and the
                // all-files entry is always placed last.
                string allFilters = LString.getLocalizedString("DLG_ImportFileHelper_1057");
                if (ClientContext.getSingleton().getAddOnContext().hasImportFileAddOns())
                {
                    string addonExtnString = ClientContext.getSingleton().getAddOnContext().getImportFileExtnsAsFilterString();
                    allFilters += addonExtnString;
                }
                string allFilesString = allFilters + "|" + LString.getLocalizedString("DLG_ImportFileHelper_AllFiles");
                populateFilterDescriptions(allFilesString);
                openFileDlg.Filter = ensureCorrectFilter(allFilesString);
            }
            // Reuses the filter picked in the previous dialog, held in a static for the life of
            // the process.
            openFileDlg.FilterIndex = filterIndex;
            // Last import folder, taken from the cache or from the user's MRU entry on first use.
            openFileDlg.InitialDirectory = getInitialDirectory();
            openFileDlg.CheckFileExists = true;
            openFileDlg.Multiselect = false;
            openFileDlg.RestoreDirectory = true;
            openFileDlg.Title = LString.getLocalizedString("DLG_ImportFileHelper_1058"); //"Import File"
            ClientShell shell = (ClientShell)browser.getCommandShell();
            if (openFileDlg.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
                // FilterIndex is one-based, so the first filter maps to filterStrings index 0; the
                // description found is passed on to the add-on import check.
                filterIndex = openFileDlg.FilterIndex;
                String fileDescription = (String)filterStrings.at(filterIndex - 1);


                long startTime = java.lang.System.currentTimeMillis();

                int logLevel = ApplicationContext.getSingleton().getLogLevel();

                if (logLevel >= 4)
                {
                    java.lang.System.@out.println("[File Import Started]... Current Time: " + new com.ms.wfc.app.Time().formatLongTime() + ".");
                }

                rc = importFile(browser, shell, openFileDlg.FileName,fileDescription, @out, warningMessage, busyBodyKey);

                // Start and end times are printed only at log level 4 or above; elapsed time is
                // whole seconds from integer division, so 1999 ms prints as 1.
                long elapsedTime = java.lang.System.currentTimeMillis() - startTime;

                if (logLevel >= 4)
                {
                    java.lang.System.@out.println("[File Import Completed]... Current Time: " + new com.ms.wfc.app.Time().formatLongTime() + ". Elapsed Time: " + (elapsedTime / 1000) + " seconds");
                }
            }

            return rc;
			
		}


        /// <summary>
        /// Import without a filter description; the add-on check then receives null for it.
        /// </summary>
        public static bool importFile(StandardBrowser browser, ClientShell shell, String fileName, Out @out, String[] warningMessage, IBusyBodyContextObject busyBodyKey)
        {
            return importFile(browser, shell, fileName, null, @out, warningMessage, busyBodyKey);
        }

        /// <summary>
        /// Defaults allowImportAsInclusion to true, so an import into an open assembly can become
        /// an inclusion.
        /// </summary>
        public static bool importFile(StandardBrowser browser, ClientShell shell, String fileName, String fileDescription, Out @out, String[] warningMessage, IBusyBodyContextObject busyBodyKey)
        {
            return importFile(browser, shell, fileName, fileDescription,  @out, warningMessage, busyBodyKey, true);
        }

        /// <summary>
        /// Main name-based import: lets an add-on claim the file, otherwise picks the file type
        /// from the extension, gathers units or options from the user and hands off to the
        /// file-based overload. Returns false when the user cancels a page or nothing was imported,
        /// and true when an add-on or the image path took the file.
        /// </summary>
        public static bool importFile(StandardBrowser browser, ClientShell shell, String fileName, String fileDescription, Out @out, String[] warningMessage, IBusyBodyContextObject busyBodyKey, bool allowImportAsInclusion)
        {
            bool rc = true;

            //check the addon context first to see whether or not this file is handled by an add-on.
            //if it is, we ignore all the other file import paths.
            if (ClientContext.getSingleton().getAddOnContext().addOnImportFile(fileName, fileDescription,null))
            {
                // An add-on import still records the folder for the next dialog.
                saveDirectoryPath(fileName);
            } else {
                
                //determine file extension
                String fileExtension = FileHelper.getFileExtension(fileName);
               
                //determine preferences
                Profile profile = getInteroperabilityProfile();
                // Options start from the stored interoperability profile, which may be null.
                ImportFileOperationOptions importFileOptions = ImportOptionsMediator.newInstanceImportFileOptions(profile);

                //initialize other options
                java.lang.Boolean showOptionsUser = (java.lang.Boolean)ClientContext.getSingleton().getUserProfile().getValue(@"ImportFileOptions\Show Import Options Dialog");
                // A missing profile entry means the options page is shown.
                bool showOptions = showOptionsUser != null ? showOptionsUser.booleanValue() : true;

                // determine whether data is for part, assembly, or drawing
                if (fileExtension.ToLower().Equals(DXF_EXTENSION))
                {
                    // Cancelling the units page returns false before the folder is saved, so the
                    // next dialog still opens at the old folder.
                    importFileOptions.setFileType(ImportFileOperationOptions.DXF_FILE_TYPE);

                    //always display options for autocad files
                    if (!processImportUnitsForDWGorDXFfiles(browser, fileName, importFileOptions))
                        return false;
                }
                else if (fileExtension.ToLower().Equals(DWG_EXTENSION))
                {
                    importFileOptions.setFileType(ImportFileOperationOptions.DWG_FILE_TYPE);

                    //always display options for autocad files
                    if (!processImportUnitsForDWGorDXFfiles(browser, fileName, importFileOptions))
                        return false;
                }
                else
                {
                    // Reached for every extension other than DWG and DXF, images included, so a
                    // DWG-only setup throws instead of importing them.
                    if (onlyDWGAllowed)
                    {
                        throw new ImportFileMediator.UnsupportedFormatException("DOM_UNSUPPORTE_FILE_FORMAT", true);
                    }

                    if (fileExtension.ToLower().Equals(IGS_EXTENSION))
                    {
                        importFileOptions.setFileType(ImportFileOperationOptions.IGES_FILE_TYPE);
                    }
                    else if (fileExtension.ToLower().Equals(OPEN_NURBS_EXTENSION))
                    {
                        importFileOptions.setFileType(ImportFileOperationOptions.OPEN_NURBS_FILE_TYPE);
                    }
                    else if (fileExtension.ToLower().Equals(SAT_EXTENSION))
                    {
                        importFileOptions.setFileType(ImportFileOperationOptions.SAT_FILE_TYPE);
                    }
                    else if (fileExtension.ToLower().Equals(STP_EXTENSION) || fileExtension.ToLower().Equals(STEP_EXTENSION))
                    {
                        // look for the file schema variant, otherwise use the default
                        int fileType = determineSTEPFileType(fileName, NUM_STEP_FILE_LINES_FOR_TYPE_FIND);
                        if (fileType == 0)
                            fileType = ImportFileOperationOptions.STEP_FILE_TYPE;
                        // The scanned type decides below whether the options page is shown: the
                        // native type skips it and also turns off the conversion log.
                        importFileOptions.setFileType(fileType);
                    }
                    else if (fileExtension.ToLower().Equals(CGM_EXTENSION))
                    {
                        importFileOptions.setFileType(ImportFileOperationOptions.CGM_FILE_TYPE);
                    }
                    else if (SerializableImage.isImageFileExtension(fileExtension))
                    {
                        // Images bypass the options and the file-based import and open straight in
                        // an image editor; the folder is not saved on this path.
                        importImage(shell, fileName, busyBodyKey);
                        return true;
                    }
                }

                // The options page appears for IGES, 3DM, SAT and generic STEP, and for an
                // unmatched extension whose profile-based type is not one of the excluded types,
                // but only while the user has not turned the page off; DWG and DXF already had the
                // units page.
                if (importFileOptions.getFileType() != ImportFileOperationOptions.DXF_FILE_TYPE
                    && importFileOptions.getFileType() != ImportFileOperationOptions.DWG_FILE_TYPE
                    && importFileOptions.getFileType() != ImportFileOperationOptions.CGM_FILE_TYPE
                    && importFileOptions.getFileType() != ImportFileOperationOptions.NATIVE_RENVONIX_STEP_FILE_TYPE
                    && importFileOptions.getFileType() != ImportFileOperationOptions.IMAGE_FILE_TYPE
                    && showOptions != false)
                {

                    //show import options
                    ImportFileOptionsPage importFileOptionsPage = new ImportFileOptionsPage(importFileOptions);
                    StandardDialog dialog = new StandardDialog(browser, importFileOptionsPage, StandardDialog.OKCANCEL);
                    dialog.checkOk();
                    int dialogResult = dialog.showDialog();
                    dialog.dispose();
                    // Cancel returns false before anything is saved; on OK, the don't-show flag
                    // XOR true is its negation, meaning whether to show the page next time, and it
                    // is stored with the chosen options.
                    if (dialogResult != StandardDialog.OK)
                        return false;

                    //persist new preferences
                    ImportOptionsMediator.updateInteroperabilityOptions(importFileOptionsPage.getDontShowOptionsOnImport() ^ true, importFileOptionsPage.getSetAsDefaultOptions(), importFileOptions, profile);

                }
                else if (importFileOptions.getFileType() == ImportFileOperationOptions.NATIVE_RENVONIX_STEP_FILE_TYPE)
                {
                    //vrml
                    importFileOptions.setCreateConversionLog(false);
                }
                //persist last data source path after user clicks ok
                saveDirectoryPath(fileName);

                // no conversion log for SAT files
                if (fileExtension.ToLower().Equals(SAT_EXTENSION))
                    importFileOptions.setCreateConversionLog(false);

                //do the work of importing data and creating design or drawing within this thread
                bool rc2 = ImportFileHelper.importFile(shell, new java.io.File(fileName), importFileOptions, @out, warningMessage, browser, busyBodyKey, allowImportAsInclusion);


                /* Warning messages collected while analyzing the file (see
                 * analyzeForFileSchema) are kept in a static Array. They are merged
                 * into the sequence held by "out" so that warnings come from a
                 * single source, and the static Array is then cleared so that they
                 * are not reported again on the next import.
                 */
                Object arg = @out.getArgument();
                // Merging runs when either side has data; pending messages are appended in order
                // after whatever the sequence in out already holds.
                if ((arg != null && arg is com.fenvovio.jgl.Sequence) || messages != null)
                {
                    com.fenvovio.jgl.Sequence aseq = (com.fenvovio.jgl.Sequence)arg;

                    if (messages != null)
                    {
                        if (aseq != null)
                        {
                            for (int idx = 0; idx < messages.size(); idx++)
                            {
                                aseq.add(messages.at(idx));
                            }
                        }
                        else
                        {
                            // With nothing in out, the pending Array itself becomes the result.
                            @out.setArgument(messages);
                        }
                        //null it, so that it can be reused fresh next time
                        messages = null;
                    }
                }
                return rc2;
            }

            // Reached only when an add-on handled the file.
            return rc;
			
		}
	
		
        /// <summary>
        /// File-based overload without a browser, so no assembly context exists and the import
        /// always makes a new session.
        /// </summary>
        public static bool importFile(ClientShell shell, java.io.File file, ImportFileOperationOptions importFileOptions, Out @out, String[] warningMessage, IBusyBodyContextObject busyBodyKey)
        {
            return importFile(shell, file, importFileOptions, @out, warningMessage, null, busyBodyKey);
        }

        /// <summary>
        /// Defaults allowImportAsInclusion to true.
        /// </summary>
        public static bool importFile(ClientShell shell, java.io.File file, ImportFileOperationOptions importFileOptions, Out @out, String[] warningMessage, StandardBrowser browser, IBusyBodyContextObject busyBodyKey)
        {
            return importFile(shell, file, importFileOptions, @out, warningMessage, browser, busyBodyKey, true);
        }

        /// <summary>
        /// Does the import work: an image type goes to the image editor, an import into an open
        /// assembly adds an inclusion, and anything else goes through ImportFileMediator into a new
        /// drawing or design editor. Returns false when an exception occurs or no session results,
        /// and true otherwise, including on the image and inclusion paths.
        /// </summary>
        public static bool importFile(ClientShell shell, java.io.File file, ImportFileOperationOptions importFileOptions, Out @out, String[] warningMessage, StandardBrowser browser, IBusyBodyContextObject busyBodyKey, bool allowImportAsInclusion)
        {
            bool rc = true;

            // Design, drawing and BOM profiles are initialized on the shell before any import path
            // runs.
            shell.initializeDesignProfile();
            shell.initializeDrawingProfile();
            shell.initializeBOMProfile();


            // A null options object is rebuilt from the stored interoperability profile.
            if (importFileOptions == null)
                importFileOptions = ImportOptionsMediator.newInstanceImportFileOptions(getInteroperabilityProfile());

            // vrml requires a list of images
            if (importFileOptions.getFileType() == ImportFileOperationOptions.IMAGE_FILE_TYPE)
            {
                String fileName = file.getPath();
                // Image types go through the multi-image path with one name and return true
                // whatever that path shows; this happens before the progress indicator starts, so
                // no stop is needed.
                importImages(shell, new String[] { fileName }, busyBodyKey);
                return rc;
            }

            // Warnings are collected in a separate holder and copied to "out"
            // only when the import fails.
            Out tempOut = new Out();
            // Cursor saved here is restored in finally, but only if it was not null.
            com.ms.wfc.ui.Cursor cursor = shell.getCursor();
            try
            {
                // Progress starts with 10 units, of which this method consumes 1, 1 and 3; the
                // stop in finally ends it on every path through the try.
                BusyBodyManager.start(busyBodyKey, 10);
                // busyBodyContext initialized
                try
                {
                    // A failure to set the progress text is printed and ignored, so the import
                    // continues.
                    BusyBodyManager.setProgressText(busyBodyKey, LString.getLocalizedString("DLG_ImportFileHelper_1059")); // "Importing..."
                }
                catch (Exception)
                {
                    java.lang.System.@out.println(" ImportFileHelper.importFile() -->Exception from BusyBodyManager.setProgressText( ... )");
                }
                BusyBodyManager.consume(busyBodyKey, 1);
                shell.setCursor(com.ms.wfc.ui.Cursor.WAIT);

                // Only a DesignEditor browser has a design context; any other browser, or null,
                // leads to a new session.
                DesignContext assemblyContext = (browser is com.renvonix.design.app.DesignEditor) ? (((DesignEditor)browser).getContext()) : null;

                RemoteFile remoteFile = new RemoteFile(file, true /*file.exists*/, true /*file.exists*/);

                BusyBodyManager.consume(busyBodyKey, 1);  // after RF
         
				// An inclusion needs an assembly as the current design, a type other than DXF or
				// DWG, and the caller's permission; warnings go to tempOut and are not copied to
				// out on this path.
				if (assemblyContext != null && assemblyContext.getCurrentDesign().isAssembly() && importFileOptions.getFileType() != ImportFileOperationOptions.DXF_FILE_TYPE && importFileOptions.getFileType() != ImportFileOperationOptions.DWG_FILE_TYPE && allowImportAsInclusion != false)
                {
                    //new inclusion
                    IDesignSessionReplicated dSession = assemblyContext.getCurrentSession();                    
                    dSession.newImportedInclusion(ClientContext.getSingleton().getUserProfile(), remoteFile, importFileOptions, tempOut);
                    FeatureCommandFactory.checkLicenseKeyForAssemblyRestriction((DesignEditor)browser);
                }
                else
                {
                    ClientContext context = ClientContext.getSingleton();

                    ImportFileMediator mediator = new ImportFileMediator(context.getUserContext(), context.getUserProfile(), context.getClientDesignSessionFactory(), 
                        context.getClientDrawingSessionFactory(), busyBodyKey);

                    IEngineeringSession engineeringSession = null;
                    // Reads the file into a new engineering session, with warnings collected in
                    // tempOut.
                    engineeringSession = mediator.importFile(remoteFile, importFileOptions, tempOut, warningMessage);

                    BusyBodyManager.consume(busyBodyKey, 3);  // after read drawing
           
                    // Drawing sessions lose empty sheets before opening; both editor launches
                    // receive the registered callback.
                    if (engineeringSession is IDrawingSession)  {
                        ((IDrawingSession)engineeringSession).purgeEmptySheets();
                        shell.launchDrawingEditorOnExistingSession(busyBodyKey, (IDrawingSession)engineeringSession, false, true, callback);
                    } else if (engineeringSession is IDesignSession) {
                        shell.launchDesignEditorOnExistingSession(busyBodyKey, (IDesignSession)engineeringSession, false, true, true, callback);
                    } 
                    
                    if (engineeringSession == null) {
                        //on import, "Nothing to import" warning can occur, is independent of 
                        //design/drawing.  Any warning dialog will display modally, so user will
                        //be stuck.  rc = false only if there's no session -- meaning nothing
                        //was done -- so user has the opportunity to stop modal
                        @out.setArgument(tempOut.getArgument());
                        rc = false;
                    }
                }
             }
			catch(Exception e)
			{
				// Any exception gives false, and its message is added to the warnings so the
				// caller sees it in out.
				rc = false;
				Object argument = tempOut.getArgument();
                String strLog = e.Message;
                if (strLog != null)
				{
                    // If tempOut holds no sequence, a new Array holding only the message replaces
                    // whatever was there.
                    if (!(argument is com.fenvovio.jgl.Sequence))
					{
                        com.fenvovio.jgl.Array array = new com.fenvovio.jgl.Array();
						array.add(strLog);
						tempOut.setArgument(array);
					}
					else
					{
                        ((com.fenvovio.jgl.Sequence)argument).add(strLog);
					}
				}
				@out.setArgument(tempOut.getArgument());
			}
            finally
            {
                if (cursor != null)
                {
                    shell.setCursor(cursor);
                }

                // busyBodyContext no longer needed
                BusyBodyManager.stop(busyBodyKey);
            }
            return rc;
			
		}

        /// <summary>
        /// Single-image wrapper; with one name, a bad image gives an error box without a Yes/No
        /// choice and no summary box.
        /// </summary>
        public static void importImage(ClientShell clientShell, String imageFileName, IBusyBodyContextObject busyBodyKey)
        {
            String[] names = new String[] { imageFileName };

            importImages(clientShell, names, busyBodyKey);
        }

        /// <summary>
        /// Loads each file as a SerializableImage, reporting failures one by one, then opens all
        /// loaded images together in one new image editor.
        /// </summary>
        public static void importImages(ClientShell clientShell, String[] imageFileNames, IBusyBodyContextObject busyBodyKey) 
        {
            com.fenvovio.jgl.Array validImages = new com.fenvovio.jgl.Array();
            bool stopAskingAboutInvalidImages = false;
            for (int idx = 0; idx < imageFileNames.Length; idx++) 
            {
                String imageFileName = imageFileNames[idx];
                try 
                {
                    SerializableImage image = new SerializableImage(imageFileName);
                    validImages.add(image);
                } 
                catch (Exception e) 
                {
                    // Stack traces are printed only at log level 4 or above.
                    if (ApplicationContext.getSingleton().getLogLevel() >= 4)
                    {
                        com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).printStackTrace();
                    }
                    if (!stopAskingAboutInvalidImages) 
                    {
                        // Yes/No is offered only for a multi-file import; answering No stops
                        // further prompts while loading continues for the remaining files.
                        int flags = 0;
                        if (imageFileNames.Length > 1) 
                        {
                            flags |= FlatMessageBox.YESNO;
                        }
                        String errDlgCaption = LString.getLocalizedString("ERR_INVALID_IMAGE_CAPTION");
                        String errDlgMsg = LString.getLocalizedString("ERR_INVALID_IMAGE", imageFileName);

                        int response = FlatMessageBox.show(clientShell,errDlgMsg, errDlgCaption, flags | FlatMessageBox.ICONERROR);
                        if (response == com.ms.wfc.ui.DialogResult.NO) 
                        {
                            stopAskingAboutInvalidImages = true;
                        }
                    }
                }
            }
            // When every image fails, a summary box is shown only for several files, since a
            // single file already had its own error box.
            if (validImages.size() > 0) 
            {
                SerializableImage[] images = new SerializableImage[validImages.size()];
                validImages.copyTo(images);
                clientShell.launchNewImageEditor(busyBodyKey, images);
            } 
            else if (imageFileNames.Length > 1) 
            {
                FlatMessageBox.show(clientShell, LString.getLocalizedString("ERR_ALL_IMAGES_INVALID"), LString.getLocalizedString("ERR_ALL_IMAGES_INVALID_CAPTION"), com.ms.wfc.ui.MessageBox.ICONINFORMATION);
            }
       }

        /// <summary>
        /// Imports a list of names, either as a set of images or as a single non-image file, and
        /// then shows any collected warnings.
        /// </summary>
        public static void importFiles(StandardBrowser browser, String[] fileNames, IBusyBodyContextObject busyBodyKey)
            
        {
            // Null or empty lists do nothing.
            if (fileNames == null || fileNames.Length <= 0)
            {
                return;
            }
            bool hasImages = false;
            bool hasOtherTypes = false;
            bool isMultiFileImport = fileNames.Length > 1;
            for (int idx = 0; idx < fileNames.Length; idx++)
            {
                String fileName = fileNames[idx];
                // The extension comes back with its leading dot; names without an extension are
                // skipped and count as neither images nor other types.
                String fileNameExtension = com.ms.wfc.io.File.getExtension(fileName);
                if (fileNameExtension == null || fileNameExtension.Length < 1)
                    continue;
                // trim "."
                fileNameExtension = fileNameExtension.Substring(1);
                // The scan stops as soon as both kinds have been seen, since the outcome can no
                // longer change.
                if (SerializableImage.isImageFileExtension(fileNameExtension))
                {
                    hasImages = true;
                    if (hasOtherTypes)
                    {
                        break;
                    }
                }
                else
                {
                    hasOtherTypes = true;
                    if (hasImages)
                    {
                        break;
                    }
                }
            }
            // More than one name with any non-image among them only shows a warning and imports
            // nothing; for example, two names of which one is not an image give the warning, while
            // two image names go to importImages.
            if (isMultiFileImport && hasOtherTypes) 
            {
                FlatMessageBox.show(LString.getLocalizedString("MSG_MIXED_FILE_TYPES"), 
                                    LString.getLocalizedString("MSG_MIXED_FILE_TYPES_CAPTION"),
FlatMessageBox.ICONWARNING);
            } 
            else 
            {
                ClientShell clientShell = (ClientShell)browser.getCommandShell();
                // A single image, or several names none of which is a non-image, go to the image
                // path with the full list.
                if (hasImages) 
                {
                    importImages(clientShell, fileNames, busyBodyKey);
                }
				else
				{
                    // warningMessage[0] is passed to the list page together with the collected
                    // warnings.
                    String[] warningMessage = new String[1];
                    Out @out = new Out();
                    // Only the first name is imported; several names reach here only when none of
                    // them has an extension.
                    importFile(browser, clientShell, fileNames[0], @out, warningMessage, busyBodyKey);

                    Object result = @out.getArgument();
                    if (result != null && result is com.fenvovio.jgl.Sequence) 
                    {
                        com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence)result;

                        // The list page is shown only when at least one warning was collected.
                        if (sequence.size() >= 1) {
                            SimpleListBoxPage page = new SimpleListBoxPage(browser, new com.renvonix.app.ImportFileCommand.PropertyAdapter((com.fenvovio.jgl.Sequence)result, warningMessage[0]));
                            page.showPage();
                        }
                        // IMPORTANT: Do not force focus here. Each page must set it's own initial focus
                        // inside their setupPage() event handler.
                    }                    
                }
            }
		}


/**
     * Sets the call back used when imported files are opened.
     * Only the most recent call back is maintained and used.
*/ 
        public static void setImportCallback(com.fenvovio.jgl.UnaryPredicate importCallback)
        {
            // Replaces any earlier callback; setting null means later launches receive null.
            callback = importCallback;
        }
        
	    /**
	     * Looks within the FILE_SCHEMA section of a STEP file for a known application protocol
	     * or native schema tag.  This hueristic method looks up to "numLinesToRead"
	     * lines within the file.
	     */
	    private static int determineSTEPFileType(String fileName, int numLinesToRead)
	    {
	        String delimString = ";";
	        java.io.BufferedReader inputFile = null;
            try
            {
                inputFile = new java.io.BufferedReader(new java.io.FileReader(fileName));

		        java.lang.StringBuffer currentDataBuffer = new java.lang.StringBuffer();

		        // Lines are read up to the limit, or without limit when numLinesToRead is
		        // negative; reaching end of file returns UNKNOWN_FILE_TYPE.
		        for(int idx = 0; idx <= numLinesToRead || numLinesToRead < 0 ; idx++) 
		        {
			        String currentLine = inputFile.readLine();

			        if (currentLine == null) 
			        {
			            inputFile.close();
				        return ImportFileOperationOptions.UNKNOWN_FILE_TYPE;
			        }

			        int delimPos;
			        // Each ';'-terminated statement is accumulated in the buffer and analyzed once
			        // complete; otherwise the rest of the line is kept and joined to the next line
			        // with no separator, so a statement split across lines is analyzed whole.
			        for(int i = 0; i < currentLine.Length; i = delimPos+1) 
			        {
				        delimPos = currentLine.IndexOf(delimString, i, StringComparison.Ordinal);

				        if (delimPos > i) 
				        {
					        currentDataBuffer.append(currentLine.Substring(i, delimPos - i));
					        int fileType = analyzeForFileSchema(currentDataBuffer);
					        if (fileType != ImportFileOperationOptions.UNKNOWN_FILE_TYPE)
					        {
					            inputFile.close();
						        return fileType;
						    }
					        // The buffer is cleared after each analyzed statement so the next one
					        // starts empty.
					        currentDataBuffer.setLength(0);
				        }
				        else 
				        {
					        currentDataBuffer.append(currentLine.Substring(i));
					        break;
				        }
			        }
		        }
			    inputFile.close();			        
			    return ImportFileOperationOptions.UNKNOWN_FILE_TYPE;
            }
            catch (java.io.IOException)
            {
                // A read failure returns UNKNOWN_FILE_TYPE, the same result as finding no schema.
                return ImportFileOperationOptions.UNKNOWN_FILE_TYPE;
            }
            
        }
	    /**
	     * This method looks for a stepschema string within a large stringBuffer
	     * and parses out the STEP standard within that schema.  The search is not anchored at the
	     * beginning of the string, as some files may have elements in front (an ISO header, for example) of 
	     * the file schema
	     */ 
	    private static int analyzeForFileSchema(java.lang.StringBuffer lineBuffer) 
	    {
	        // The search starts at the FILE_SCHEMA marker if present, else at 0, and a tag only
	        // counts when its index is greater than the marker's.
	        String ln = lineBuffer.ToString();
	        int fileSchemaIdx = ln.IndexOf(FILE_SCHEMA_STRING, StringComparison.Ordinal);
	        int searchStart = Math.Max(fileSchemaIdx, 0);
	        int stepSchema203Idx = ln.IndexOf(AP_203_STRING, searchStart, StringComparison.Ordinal);
	        int stepSchema214Idx = ln.IndexOf(AP_214_STRING, searchStart, StringComparison.Ordinal);
            int renvonixIdx = ln.IndexOf(RENVONIX_STRING, searchStart, StringComparison.Ordinal);
	        
	        // Without the marker the statement is not a schema declaration, and UNKNOWN_FILE_TYPE
	        // lets the scan go on to the next statement.
	        if (fileSchemaIdx >= 0)
	        {
	            // When the schema is not one of the known protocols, tell the user
	            // which schema is used to interpret the file.
	            if (!((stepSchema203Idx > fileSchemaIdx) || (stepSchema214Idx > fileSchemaIdx)))
	            {
	                java.lang.System.@out.println("Importfilehelper adding messages");
	                // Each statement with an unknown schema replaces any earlier pending messages
	                // with a new Array holding the raw statement and the fallback schema.
	                messages = new com.fenvovio.jgl.Array();
	                messages.add("Schema in file : " + ln);
	                messages.add("Schema used to interpret STEP file : " + AP_214_STRING);
	            }

	            // The product tag after FILE_SCHEMA selects the native Renvonix STEP type, and any other schema
	            // header falls back to generic STEP.
	            if (renvonixIdx > fileSchemaIdx)
	                return ImportFileOperationOptions.NATIVE_RENVONIX_STEP_FILE_TYPE;
	            return ImportFileOperationOptions.STEP_FILE_TYPE;
	        }

	        return ImportFileOperationOptions.UNKNOWN_FILE_TYPE;
	     } 	 
	   
        
        /**
         * Obtains the initial directory used for importing files from the user
         * most recently used (mru) key within the user's profile -- as their "last import folder reference".
         * The value is cached after the first lookup.
         *
         * @return the directory path from the profile, or a default value indicating the user's my documents folder
         */
        private static String getInitialDirectory() 
        {
            // saveDirectoryPath also writes this cache, so once it is set the profile is not read
            // again.
            if (initialDirectory == null) {
	            MRUHelper helper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
	            initialDirectory = helper.getValueFromOthersKey("lastImportFolderReference");
	            if (initialDirectory == null) {
	                initialDirectory = ApplicationContext.getMyDocumentsDirectoryPath();
	            }
            }
            return initialDirectory;
        }

        /**
         * Obtains an appropriate iterop profile with preferences for various
         * file formats and import options
         *
         * @return the interoperability profile, or null if none is stored
         */
        private static Profile getInteroperabilityProfile() {
            // Returns null when the stored value is missing or not a Profile.
            Object interoperabilityProfileObject = ClientContext.getSingleton().getUserProfile().getValue(@"ImportFileOptions");
            Profile interopProfile = null;
            if (interoperabilityProfileObject is Profile)
            {
                interopProfile = (Profile)interoperabilityProfileObject;
            }

            return interopProfile;
        }

        private static void saveDirectoryPath(String fileName) 
        {
			if (fileName != null)
			{
                // Only backslash separators are recognized; for C:\parts\a.stp the folder becomes
                // C:\parts. With no backslash, or one at position 0, the previous folder is kept
                // and still written to the MRU entry.
                int lastFileSeparatorPos = fileName.LastIndexOf('\\');
				if (lastFileSeparatorPos > 0)
				{
                    initialDirectory = fileName.Substring(0, lastFileSeparatorPos);
	            }		        			

				// persist last data source path
				MRUHelper helper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
                helper.setValueInOthersKey("lastImportFolderReference", initialDirectory);
            }
            
		}

		
		/// <summary>
		/// Removes just one trailing '|', so a filter ending in '||' keeps one of them.
		/// </summary>
		private static String ensureCorrectFilter(String inputFilter) {
            /*
             * Ensure no dangling '|' This happens when we check for the localized version of a language
             * and there is no associated version so it defaults to English.
             */
			String outString = inputFilter;
			if (inputFilter.EndsWith("|"))
			{
				/* Remove last character */
				outString = outString.Substring(0, outString.Length - 1);
			}
			return outString;
		}

        /// <summary>
        /// Filter strings alternate description and pattern, so only the even segments are kept.
        /// For example "A|*.a|B|*.b" makes the list "A", "B", in place of the last dialog's.
        /// </summary>
        private static void populateFilterDescriptions(String allFilters)
        {
            // Clears the shared list first, so it only reflects the last dialog.
            filterStrings.clear();
            String description = allFilters;
            int n = description.IndexOf('|');
            // A description with no '|' after it, such as the final B in A|*.a|B, is not added.
            while(n != -1)
            {
                String desc = description.Substring(0, n);
                filterStrings.add(desc);
                description = description.Substring(n+1);
                n = description.IndexOf('|');
                if(n != -1)
                {
                    description = description.Substring(n + 1);
                    n = description.IndexOf('|');                    
                }
            }
        }

        private static bool processImportUnitsForDWGorDXFfiles(StandardBrowser browser, String fileName, ImportFileOperationOptions importFileOptions)
        {
            // The file's own unit is read first and passed to the units page.
            int acadUnit = ClientContext.getSingleton().getClientDrawingSessionFactory().getAcadUnit(fileName);
            
            // A null result means the page was cancelled, and the caller then returns false.
            com.fenvovio.jgl.Sequence @params = ImportDrawingUnitOptionsPage.show(browser, acadUnit, true, true);
            if(@params == null) 
                return false;
            
            // Results are positional: target unit, keep viewport projection, then import only
            // visible layers.
            int importToUnit = ((java.lang.Integer)@params.at(0)).intValue();
            bool acadMaintainViewportProjection = ((java.lang.Boolean)@params.at(1)).booleanValue();
            bool acadImportOnlyVisibleLayers = ((java.lang.Boolean)@params.at(2)).booleanValue();
            
            importFileOptions.setUnit(importToUnit);
            importFileOptions.setAcadMaintainViewportProjection(acadMaintainViewportProjection);
            importFileOptions.setAcadImportOnlyVisibleLayers(acadImportOnlyVisibleLayers);
            
            return true;
        }
    }
}
