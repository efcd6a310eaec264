/*
 * Supports the PDF publishing wizard with helpers that share the wizard's fields. One pair of
 * methods rewrites the per-user printer settings under Software\PDFCreator\Program so output
 * autosaves to the chosen path, then restores the captured values. Another pair turns
 * selectedTemplate, the page margins and whether logoImagePath is set into a snapshot size, then
 * into a centred 3D viewport rectangle. Both use the same template groups, so the image sized by
 * the first fits the box placed by the second. Other helpers validate pdfSaveLocation, remember
 * folders and image paths through MRUHelper, open help and delete preview files.
 */
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.fenvovio.jgl;
using System;
using StandardDialog = com.renvonix.ui.StandardDialog;
using StandardPage = com.renvonix.ui.StandardPage;

namespace com.renvonix.ui
{
    public partial class PDFPublishingWizard : StandardPage
    {
        // this function is to change the regitry values for starting the PDFCREATOR automatically without showing the
        // conversion times dialog and the printer selection dialog if more than one printer is there ..
        private HashMap changeRegistryEntriesForPDFCreator(string pdfFilePath, bool[] exceptionDuringRegEdit)
        {
            // Collects the value each setting had before it is overwritten, keyed by setting name;
            // the caller must later pass this map to resetRegistryValuesForPDFCreator.
            HashMap oldRegValues = new HashMap();
            // The flag goes back through a one-element array. It is cleared first so a caller
            // reusing the array does not see a stale true.
            exceptionDuringRegEdit[0] = false;
            try
            {
                RegistryKey regKey = Registry.CURRENT_USER.getSubKey("Software\\PDFCreator\\Program\\", false);
                String[] pdfFolderPath = new String[1];
                String[] pdfFileName = new String[1];
                String[] pdfFileExtension = new String[1];
                // The extension is dropped: only the folder and the bare file name are written
                // below. For "C:\out\part.pdf" the folder is "C:\out" and the name is "part".
                getFolderPathFileNameAndExtensionFromCompletePath(pdfFilePath, pdfFolderPath, pdfFileName, pdfFileExtension);

                // All fourteen reads happen before any write, so the map holds the user's own
                // settings and not values this method set.
                oldRegValues.add("AutosaveDirectory", regKey.getValue("AutosaveDirectory"));
                oldRegValues.add("AutosaveStartStandardProgram", regKey.getValue("AutosaveStartStandardProgram"));
                oldRegValues.add("AutosaveFilename", regKey.getValue("AutosaveFilename"));
                oldRegValues.add("LastSaveDirectory", regKey.getValue("LastSaveDirectory"));
                oldRegValues.add("OptionsDesign", regKey.getValue("OptionsDesign"));
                oldRegValues.add("OptionsEnabled", regKey.getValue("OptionsEnabled"));
                oldRegValues.add("OptionsVisible", regKey.getValue("OptionsVisible"));
                oldRegValues.add("RunProgramAfterSaving", regKey.getValue("RunProgramAfterSaving"));
                oldRegValues.add("SaveFilename", regKey.getValue("SaveFilename"));
                oldRegValues.add("ShowAnimation", regKey.getValue("ShowAnimation"));
                oldRegValues.add("UseAutosave", regKey.getValue("UseAutosave"));
                oldRegValues.add("UseAutosaveDirectory", regKey.getValue("UseAutosaveDirectory"));
                oldRegValues.add("NoConfirmMessageSwitchingDefaultprinter", regKey.getValue("NoConfirmMessageSwitchingDefaultprinter"));
                oldRegValues.add("NoPSCheck", regKey.getValue("NoPSCheck"));

                // now set the new values which are required .. these will remain modified ...
                regKey.setValue("AutosaveDirectory", pdfFolderPath[0]);
                regKey.setValue("AutosaveStartStandardProgram", "0");
                regKey.setValue("AutosaveFilename", pdfFileName[0]);
                regKey.setValue("LastSaveDirectory", pdfFolderPath[0]);
                regKey.setValue("OptionsDesign", "0");
                regKey.setValue("OptionsEnabled", "0");
                regKey.setValue("OptionsVisible", "0");
                regKey.setValue("RunProgramAfterSaving", "0");
                regKey.setValue("SaveFilename", pdfFileName[0]);
                regKey.setValue("ShowAnimation", "0");
                regKey.setValue("UseAutosave", "1");
                regKey.setValue("UseAutosaveDirectory", "1");
                regKey.setValue("NoConfirmMessageSwitchingDefaultprinter", "1");
                regKey.setValue("NoPSCheck", "1");

                // Reached only when every read and write succeeded.
                regKey.close();
            }
            catch (Exception ex)
            {
                // On failure the map still holds every value read before the exception, and writes
                // already made stay in place. The caller therefore gets a partial map it can still
                // hand to the reset method.
                com.renvonix.utils.ApplicationContext.log(ex.ToString());
                exceptionDuringRegEdit[0] = true;
            }
            return oldRegValues;
        }

        private void resetRegistryValuesForPDFCreator(HashMap oldRegValues)
        {
            // use this when you are done with pdf printing to reset the registry ...
            // see the above function ....
            try
            {
                // A null or empty map means nothing was captured, so the key is not even opened.
                if (oldRegValues != null && oldRegValues.size() > 0)
                {
                    RegistryKey regKey = Registry.CURRENT_USER.getSubKey("Software\\PDFCreator\\Program\\", false);
                    HashMapIterator iter = oldRegValues.begin();
                    while (!iter.atEnd())
                    {
                        // Values that are not strings become null through the as cast and are
                        // written back as null.
                        String nameOfKey = iter.key() as String;
                        String valueOfKey = iter.value() as String;
                        try
                        {
                            // Each setting is restored on its own, so one failing write does not
                            // stop the rest from being restored.
                            regKey.setValue(nameOfKey, valueOfKey);
                        }
                        catch (Exception)
                        {
                            //do nothing here
                        }
                        iter.advance();
                    }
                    regKey.close();
                }   
            }
            catch (Exception ex)
            {
                com.renvonix.utils.ApplicationContext.log(ex.ToString());
            }
        }

        /// <summary>
        /// Lets the user see which parts are defective by wrapping the array in a PropertyAdapter
        /// and showing it in a list page owned by ownerBrowser.
        /// </summary>
        private void displayDefectivePartsList(com.fenvovio.jgl.Array defectiveParts)
        {
            // this method displays a SimpleListBoxPage dialog ..Just to tell user as to which parts are defective ..
            // the names of the defective parts are being passed as an array ...
            com.renvonix.design.app.SimpleListBoxPage dialog = new com.renvonix.design.app.SimpleListBoxPage(ownerBrowser, new com.renvonix.app.ImportFileCommand.PropertyAdapter(defectiveParts));
            dialog.showPage();
        }

        /// <summary>
        /// Returns the largest size with the canvas's aspect ratio that fits the page area the
        /// selected template gives to the snapshot. Results go out through width[0] and height[0].
        /// Example: a 612x792 page, 36 margins, template 2, no logo and an 800x600 canvas give a
        /// limit of 540x360; the aspect is 0.75, so height is 360 and width is 480.
        /// </summary>
        private void getSnapshotWidthAndHeightFromSelectedTemplate(int canvasWidth, int canvasHeight, int[] width, int[] height, com.renvonix.engineering.PDFPublishItem item)
        {
            // this method tries to manipulate image w.r.t. margins also ..
            // i.e. image should be created with the actual dimensions that are to be used for the pdf page ...
            double aspectRatio = canvasHeight / (double)canvasWidth;
            // Templates not listed fall to the default, which uses the full area inside the
            // margins and, unlike the listed cases, reserves no room for a logo.
            int maxImageWidth, maxImageHeight;
            switch (selectedTemplate)
            {
                // Full area inside the margins. When a logo is set, 75 units of height are kept
                // free for it.
                case 1:
                case 8:
                    maxImageWidth = Utilities.doubleToInt(item.pageWidth - item.marginLeft - item.marginRight);
                    maxImageHeight = Utilities.doubleToInt(item.pageHeight - item.marginTop - item.marginBottom);
                    if (logoImagePath != null)
                        maxImageHeight = maxImageHeight - 75;
                    break;
                // Full width but half the height inside the margins. These templates match the
                // group in get3DViewportCoordinatesFromImageDimensions that puts the bottom edge
                // at mid-page.
                case 2:
                case 5:
                case 9:
                case 16:
                case 3:
                case 2048:
                case 2049:
                    maxImageWidth = Utilities.doubleToInt(item.pageWidth - item.marginLeft - item.marginRight);
                    maxImageHeight = Utilities.doubleToInt((item.pageHeight - item.marginTop - item.marginBottom) / 2);
                    if (logoImagePath != null)
                        maxImageHeight = maxImageHeight - 75;
                    break;
                // This template gives the snapshot the upper right quarter inside the margins.
                case 4:
                    maxImageWidth = Utilities.doubleToInt((item.pageWidth - item.marginLeft - item.marginRight) / 2);
                    maxImageHeight = Utilities.doubleToInt((item.pageHeight - item.marginTop - item.marginBottom) / 2);
                    if (logoImagePath != null)
                        maxImageHeight = maxImageHeight - 75;
                    break;
                // Half the width and full height inside the margins, matching the left-half box
                // used for these templates when placing the viewport.
                case 17:
                case 18:
                    maxImageWidth = Utilities.doubleToInt((item.pageWidth - item.marginLeft - item.marginRight) / 2);
                    maxImageHeight = Utilities.doubleToInt(item.pageHeight - item.marginTop - item.marginBottom);
                    if (logoImagePath != null)
                        maxImageHeight = maxImageHeight - 75;
                    break;
                default:
                    maxImageWidth = Utilities.doubleToInt(item.pageWidth - item.marginLeft - item.marginRight);
                    maxImageHeight = Utilities.doubleToInt(item.pageHeight - item.marginTop - item.marginBottom);
                    break;
            }
            // A ratio above 1 means the canvas is taller than it is wide.
            if (aspectRatio > 1)
            {
                // In a tall image, width is height divided by a ratio above 1, so it is less than
                // maxImageHeight and therefore less than maxImageWidth. Fixing the height always
                // fits here.
                if (maxImageHeight < maxImageWidth)             // cannot be cause of width ..
                {
                    height[0] = maxImageHeight;
                    width[0] = Utilities.doubleToInt(maxImageHeight / aspectRatio);
                }
                else
                {
                    // When the area is at least as tall as it is wide, fitting the width comes
                    // first. If the resulting height is too large, the image is rescaled to the
                    // height limit.
                    width[0] = maxImageWidth;
                    height[0] = Utilities.doubleToInt(maxImageWidth * aspectRatio);
                    if (height[0] > maxImageHeight)
                    {
                        height[0] = maxImageHeight;
                        width[0] = Utilities.doubleToInt(maxImageHeight / aspectRatio);
                    }
                }
            }
            else
            {
                // For a wide or square canvas, the height is fixed first, and the image is shrunk
                // again if the width then exceeds the limit. Example: limit 540x360 and ratio 0.5
                // give 720x360 first, then 540x270.
                if (maxImageHeight < maxImageWidth)
                {
                    height[0] = maxImageHeight;
                    width[0] = Utilities.doubleToInt(maxImageHeight / aspectRatio);
                    if (width[0] > maxImageWidth)
                    {
                        width[0] = maxImageWidth;
                        height[0] = Utilities.doubleToInt(maxImageWidth * aspectRatio);
                    }
                }
                else
                {
                    // The height here is maxImageWidth times a ratio of at most 1, so it cannot
                    // exceed maxImageHeight, which is at least maxImageWidth.
                    width[0] = maxImageWidth;
                    height[0] = Utilities.doubleToInt((maxImageWidth * aspectRatio));
                }
            }
        }


        /// <summary>
        /// Centres an image of the given size inside the page box for the selected template and
        /// writes the result to item.model3DLeft/Top/Right/Bottom. Top is computed as pageHeight
        /// minus marginTop, so y grows upward from the page bottom and top is always the larger
        /// value.
        /// </summary>
        private void get3DViewportCoordinatesFromImageDimensions(int imageWidth, int imageHeight, com.renvonix.engineering.PDFPublishItem item)
        {
            double top;
            double left;
            double right;
            double bottom;
            // The template groups and the 75-unit logo allowance mirror
            // getSnapshotWidthAndHeightFromSelectedTemplate, so a size computed there fits the box
            // chosen here.
            switch (selectedTemplate)
            {
                case 1:
                case 8:
                    left = item.marginLeft;
                    top = item.pageHeight - item.marginTop;
                    right = item.pageWidth - item.marginRight;
                    bottom = item.marginBottom;
                    if (logoImagePath != null)
                        top = top - 75;
                    break;
                case 2:
                case 5:
                case 9:
                case 16:
                case 2048:
                case 2049:
                case 3: // in this case its not only image ..
                    left = item.marginLeft;
                    top = item.pageHeight - item.marginTop;
                    right = item.pageWidth - item.marginRight;
                    // For the half-height templates, the box's lower edge is the vertical middle
                    // of the page, not the bottom margin.
                    bottom = item.pageHeight / 2;
                    if (logoImagePath != null)
                        top = top - 75;
                    break;
                case 17:
                case 18:
                    left = item.marginLeft;
                    top = item.pageHeight - item.marginTop;
                    right = item.pageWidth / 2;
                    bottom = item.marginBottom;
                    if (logoImagePath != null)
                        top = top - 75;
                    break;
                case 4:
                    left = item.pageWidth / 2;
                    top = item.pageHeight - item.marginTop;
                    right = item.pageWidth - item.marginRight;
                    bottom = item.pageHeight / 2;
                    if (logoImagePath != null)
                        top = top - 75;
                    break;
                default:
                    left = item.marginLeft;
                    top = item.pageHeight - item.marginTop;
                    right = item.pageWidth - item.marginRight;
                    bottom = item.marginBottom;
                    break;
            }
            // Centring: box midpoint minus half the image. Example: box 36..576 by 36..756 with a
            // 480x360 image gives left 66, top 576, right 546 and bottom 216. imageWidth / 2 and
            // imageHeight / 2 are integer divisions, so odd sizes lose half a unit.
            item.model3DLeft = left + ((right - left) / 2) - imageWidth / 2;
            item.model3DTop = top - ((top - bottom) / 2) + imageHeight / 2;
            item.model3DRight = item.model3DLeft + imageWidth;
            item.model3DBottom = item.model3DTop - imageHeight;
        }

        /// <summary>
        /// Only codes 32 or below are examined. Codes 2 and 3 and any code not listed show nothing,
        /// and larger codes are ignored entirely.
        /// </summary>
        private void displayFileIOError(int errorCode)
        {
            if (errorCode <= 32)
            {
                switch (errorCode)
                {
                    case 8:
                        {
                            FlatMessageBox.show(OUT_OF_MEMORY_ERROR, MESSAGE_BOX_TITLE);
                            break;
                        }
                    case 2:
                    case 3:
                        {
                            // File does not exist
                            break;
                        }
                    case 5:
                        {
                            FlatMessageBox.show(ACCESS_VIOLATION_ERROR, MESSAGE_BOX_TITLE);
                            break;
                        }
                    case 26:
                        {
                            FlatMessageBox.show(SHARING_VIOLATION_ERROR, MESSAGE_BOX_TITLE);
                            break;
                        }
                    case 31:
                        {
                            FlatMessageBox.show(COMPATIBLE_VERSION_NOT_FOUND_ERROR, MESSAGE_BOX_TITLE);
                            break;
                        }
                }  // end of switch
            }
        }

        // a method to check if correct file type has been selected and also tells
        // if directory specified exists or not i.e. correctly formed directory path ..
        private bool checkForValidFileName(bool[] directoryInvalid)
        {
            // The result is true only when the folder exists, the name ends in ".pdf" and, for
            // HTML publishing, htmlName is set. directoryInvalid[0] is true only for path and
            // folder failures, which lets a caller tell a bad folder from a bad name.
            directoryInvalid[0] = false;
            bool fileNameValid = false;

            if (pdfSaveLocation == null || pdfSaveLocation.Length <= 0 || String.Equals(pdfSaveLocation, ""))
            {
                 fileNameValid = false;
            }
            else
            {
                // verify that the pdfSaveLocation path is correctly formed first of all ...
                int lastIndexOfSlash = -1;
                lastIndexOfSlash = pdfSaveLocation.LastIndexOf('\\');
                // A result of 0 or less means there is no backslash or only a leading one, leaving
                // no folder part to check.
                if (lastIndexOfSlash <= 0)
                {
                    directoryInvalid[0] = true;
                    fileNameValid = false;
                }
                else
                {
                    string directoryPathToCheck = null;
                    // For "C:\out\a.pdf" this yields "C:\out", which must exist on disk.
                    directoryPathToCheck = pdfSaveLocation.Substring(0, lastIndexOfSlash);
                    if (directoryPathToCheck == null || directoryPathToCheck.Length <= 0 || String.Equals(directoryPathToCheck, ""))
                    {
                        directoryInvalid[0] = true;
                        fileNameValid = false;
                    }
                    else
                    {
                        // check if  the directory path actually exists ...
                        bool isDirectory = false;
                        isDirectory = System.IO.Directory.Exists(directoryPathToCheck);
                        if (!isDirectory)
                        {
                            directoryInvalid[0] = true;
                            fileNameValid = false;
                        }
                        else
                        {
                            // verify that .pdf is typed ..

                            string pdfExtension;

                            // The check is ordinal and case-sensitive, so "A.PDF" is rejected; in
                            // that case directoryInvalid stays false.
                            pdfExtension = pdfSaveLocation.Length >= 4 ? pdfSaveLocation.Substring(pdfSaveLocation.Length - 4) : null;
                            if (pdfExtension == null || String.CompareOrdinal(pdfExtension, ".pdf") != 0)
                            {
                                fileNameValid = false;
                                return fileNameValid;
                            }
                            else
                            {
                                // When executedFrom is PUBLISH_TO_HTML, an HTML name is also required before the
                                // path counts as valid.
                                if (executedFrom == PublishPDFCommandFactory.PUBLISH_TO_HTML)
                                {
                                    if (htmlName == null || htmlName.Length <= 0)
                                    {

                                        fileNameValid = false;
                                        return fileNameValid;
                                    }
                                }
                                fileNameValid = true;
                            }
                        }
                    }
                }
            }
            return fileNameValid;
        }


        /// <summary>
        /// Reports whether the owner is editing an assembly's exploded view. This is only checked
        /// when currentContextType is 0, where ownerBrowser is cast to DesignEditor.
        /// </summary>
        private bool isExplodedView() {

            if ((ownerBrowser != null) && (currentContextType == 0)) {
               return ((com.renvonix.design.app.DesignEditor)ownerBrowser).isEditingAssemblyExplodedView();
            }
           return false;
        }

        // get legitimate name
        private string getExplodedViewName() {
           if (isExplodedView())
           {
               // The session is cast to IDesignSession to reach the current exploded view; this is
               // only reached after isExplodedView returned true.
               return ((com.renvonix.design.IDesignSession)ownerBrowser.getEngineeringContext().getEngineeringSession()).getCurrentAssemblyExplodedView().getName();
           }
           else
               return null;
        }

        private string getSessionName() {

           // ownerBrowser is not checked for null here, unlike in isExplodedView.
           return ownerBrowser.getEngineeringContext().getEngineeringSession().getName();
        }

        // all parameters should be initialized in this method
        private void initializeParametersOnAllPages() {
            // Resets the wizard to its first step and template 0 before the pages read these
            // fields.
            currentStep = 0;
            selectedTemplate = 0;

            if (currentContextType == 0) {
                // A title already set is kept. Only an empty one is filled, from the exploded view
                // name when one is being edited, otherwise from the session name.
                if (modelTitle == null || ReferenceEquals(modelTitle, "") || modelTitle.Length <= 0) {
                     // fetch the model name here ..
                    if (isExplodedView())
                       modelTitle = getExplodedViewName();
                    else
                       modelTitle = getSessionName(); 
                }

            }
            publishInExplodedState = true;
            stepsTextFont = com.renvonix.engineering.PDFPublishItem.DEFAULT_TEXT_FONT;
            // Clearing the location means checkForValidFileName fails until the user picks a file.
            pdfSaveLocation = null;
        }

        public override bool processCmdKey(com.ms.win32.MSG msg, int keyData) {
            // Closes the wizard's dialog and consumes the key only when the message is 256,
            // keyData equals SE_ERR_ASSOCINCOMPLETE and no publishing is running. Every other key
            // goes to the base handler.
            if(msg.message == 256 && keyData == SE_ERR_ASSOCINCOMPLETE && !isPublishingInProgress) {
                StandardDialog dialog = null;
                dialog = helper.getDialog();
                dialog.close();
                return true;
            }
            return base.processCmdKey(msg, keyData);
        }

        //Get the initial save location
        private string getInitialSaveLocation()
        {
            // initialDirectory works as a cache. The MRU store is read only while it is null, and
            // savePDFDirectoryPath overwrites it, so later calls return the newly saved folder.
            if (initialDirectory == null)
            {
                com.renvonix.utils.MRUHelper mruHelper = new com.renvonix.utils.MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
                // Falls back to the user's My Documents folder when no folder was remembered.
                initialDirectory = mruHelper.getValueFromOthersKey("lastPDFPublishFolderReference");

                //If not found use the current user's My Documents folder
                if (initialDirectory == null)
                {
                    initialDirectory = com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath();
                }

                mruHelper = null;
                return initialDirectory;
            }
            return initialDirectory;
        }

        private string getLastPDFFileName()
        {
            string lastPDFfile = null;
            com.renvonix.utils.MRUHelper mruHelper = new com.renvonix.utils.MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
            // Returns the remembered "name.ext" that savePDFDirectoryPath stored, or whatever the
            // MRU store gives when nothing was saved.
            lastPDFfile = mruHelper.getValueFromOthersKey("lastPDFPublishFileNameReference");
            mruHelper = null;
            return lastPDFfile;
        }

        private void savePDFDirectoryPath(string fileName)
        {
            //store pdf directory path
            if (fileName != null)
            {
                string[] folderPath = new string[1];
                folderPath[0] = null;

                string[] chosenFileNameWithoutExtension = new string[1];
                chosenFileNameWithoutExtension[0] = null;

                string[] fileExtension = new string[1];
                fileExtension[0] = null;

                getFolderPathFileNameAndExtensionFromCompletePath(fileName, folderPath, chosenFileNameWithoutExtension, fileExtension);
                // Nothing is saved unless the path splits into folder, name and extension. A name
                // without a dot or a path without a backslash is therefore not remembered.
                if (folderPath[0] != null && chosenFileNameWithoutExtension[0] != null && fileExtension[0] != null)
                {
                    initialDirectory = folderPath[0];
                    com.renvonix.utils.MRUHelper mruHelper = new com.renvonix.utils.MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
                    //Save the path and filename so we can get it the next time the user publishes
                    mruHelper.setValueInOthersKey("lastPDFPublishFolderReference", initialDirectory);
                    // The name is rebuilt with its extension. For "C:\out\part.pdf" the stored
                    // value is "part.pdf" and the folder stored is "C:\out".
                    mruHelper.setValueInOthersKey("lastPDFPublishFileNameReference", chosenFileNameWithoutExtension[0] + "." + fileExtension[0]);
                    mruHelper = null;
                }
            }
        }

        //store logo image and image template paths if exists ..
        private void saveLogoAndImageTemplatePaths()
        {
            // Each path is stored only when it is non-empty, so an earlier remembered value is
            // left as it was when the field is empty.
            if (logoImagePath != null && logoImagePath.Length > 0)
            {
                com.renvonix.utils.MRUHelper mruHelper = new com.renvonix.utils.MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
                mruHelper.setValueInOthersKey("lastPDFLogoImageFileReference", logoImagePath);
            }
            if (imageToBePublished != null && imageToBePublished.Length > 0)
            {
                com.renvonix.utils.MRUHelper mruHelper = new com.renvonix.utils.MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
                mruHelper.setValueInOthersKey("lastPDFImageTemplateFileReference", imageToBePublished);
            }
        }

        // store hmtl directory path.. for HTML_WEB_PAGE
        private void saveHTMLDirectoryPath()
        {
            // Only the folder part of pdfSaveLocation is stored under this key, and only when the
            // path splits into all three parts.
            if (pdfSaveLocation != null && pdfSaveLocation.Length > 0)
            {  
                // extract folder name and file name
                string[] folderPath = new string[1];
                folderPath[0] = null;

                string[] chosenFileNameWithoutExtension = new string[1];
                chosenFileNameWithoutExtension[0] = null;

                string[] fileExtension = new string[1];
                fileExtension[0] = null;

                getFolderPathFileNameAndExtensionFromCompletePath(pdfSaveLocation, folderPath, chosenFileNameWithoutExtension, fileExtension);
                if (folderPath[0] != null && chosenFileNameWithoutExtension[0] != null && fileExtension[0] != null)
                {
                    com.renvonix.utils.MRUHelper mruHelper = new com.renvonix.utils.MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
                    mruHelper.setValueInOthersKey("lastHTMLFileReference", folderPath[0]);
                }
            }
        }

        private string getLastHTMLFilePath()
        {
            string lastHTMLfilePath = null;
            com.renvonix.utils.MRUHelper mruHelper = new com.renvonix.utils.MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
            // Returns the folder saved by saveHTMLDirectoryPath, not a full file path.
            lastHTMLfilePath = mruHelper.getValueFromOthersKey("lastHTMLFileReference");
            mruHelper = null;
            return lastHTMLfilePath;
        }


        /// <summary>
        /// The flag chooses between the remembered logo image and the remembered template image,
        /// which saveLogoAndImageTemplatePaths stores under two separate keys.
        /// </summary>
        private string getLastImageFilePath(bool logo)
        {
            string lastImagefilePath = null;
            com.renvonix.utils.MRUHelper mruHelper = new com.renvonix.utils.MRUHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
            if (logo) {
                lastImagefilePath = mruHelper.getValueFromOthersKey("lastPDFLogoImageFileReference");
            }
            else {
                lastImagefilePath = mruHelper.getValueFromOthersKey("lastPDFImageTemplateFileReference");
            }
            mruHelper = null;
            return lastImagefilePath;
        }
        
        /// <summary>
        /// Splits a path at its last backslash, then splits the last part at its last dot. Example:
        /// "C:\docs\report.v2.pdf" gives "C:\docs", "report.v2" and "pdf". All three outputs are
        /// cleared first and remain null if a split cannot be made.
        /// </summary>
        private void getFolderPathFileNameAndExtensionFromCompletePath(string completePath, string[] folderPath, string[] fileName, string[] extension)
        {
            folderPath[0] = null;
            fileName[0] = null;
            extension[0] = null;
            if (completePath != null && completePath.Length > 0)
            {
                int lastIndexOfSlash = -1;
                lastIndexOfSlash = completePath.LastIndexOf('\\');
                if (lastIndexOfSlash != -1 && lastIndexOfSlash < completePath.Length)
                {
                    // The folder is set as soon as a backslash is found, even if no file name
                    // follows. For "C:\docs\", the folder is "C:\docs" and the name and extension
                    // stay null.
                    folderPath[0] = completePath.Substring(0, lastIndexOfSlash);
                    string lastPart = null;
                    lastPart = completePath.Substring(lastIndexOfSlash + 1);
                    if (lastPart != null && lastPart.Length > 0)
                    {
                        int lastIndexOfDot = -1;
                        lastIndexOfDot = lastPart.LastIndexOf('.');
                        // A name ending in a dot, such as "a.", gives name "a" and an empty
                        // extension. A name with no dot leaves both outputs null.
                        if (lastIndexOfDot != -1 && lastIndexOfDot < lastPart.Length)
                        {
                            fileName[0] = lastPart.Substring(0, lastIndexOfDot);
                            extension[0] = lastPart.Substring(lastIndexOfDot + 1);
                        }
                    }
                }
            }
        }

        // help events start for PDFPublish Dialog..
        private void onHelpClicked(System.Object source, com.ms.wfc.core.Event e)
        {
            // The true argument lets the help browser start if it is not running and allows the
            // mapping message in loadHelpUrl.
            loadHelpUrl(true);
        }

        private String getHelpURL()
        {
            String url = com.renvonix.utils.ApplicationContext.getHelpDirectoryPath();
            if (url != null)
            {
                // Builds "<help dir>\dialogs\<help id>.htm" with "#<suffix>" appended when a
                // suffix exists. The result is null when the help directory is unknown.
                url = url + "\\dialogs\\" + getHelpID() + ".htm";
                String suffix = getHelpIDSuffix();
                if (suffix != null)
                {
                    url = url + "#" + suffix;
                }
            }
            return url;
        }

        private void loadHelpUrl(bool startUpIfNotRunning)
        {
            String nextUrl = getHelpURL();

            RegistryKey renvonixRegistryKey = null;
            try
            {
                // A failure to open the machine-wide key is only logged; help still opens below,
                // but the mapping message is skipped.
                renvonixRegistryKey = com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
            }
            catch (Exception e)
            {
                com.renvonix.utils.ApplicationContext.logException(e);
            }
            RegistryKey helpRegKey = renvonixRegistryKey != null ? renvonixRegistryKey.getSubKey("Help") : null;
            if (helpRegKey != null)
            {
                object regValue = helpRegKey.getValue("HELP_LOCATION_IDENTIFIER");
                if (regValue != null)
                {
                    // Compared case-insensitively, so "TRUE" also turns the mapping message on.
                    bool localizedOn = String.Equals(regValue.ToString(), "true", StringComparison.OrdinalIgnoreCase);
                    if (localizedOn == true)
                    {
                        String nextUrl1 = getHelpID();
                        String suffix = getHelpIDSuffix();
                        if (suffix != null)
                        {
                            nextUrl1 = nextUrl1 + "#" + suffix;
                        }
                        // The message shows the dialog title and help ID so the help file used by
                        // this dialog can be identified.
                        if (startUpIfNotRunning)
                            FlatMessageBox.show("Help ID and Help File Mappings \n\n\n Dialog Title : " + this.getText() + " \n\n Help ID used: " + getHelpID() + " \n\n Help File name : " + nextUrl1 + ".htm ", "Help File");
                    }
                }
                helpRegKey.close();
            }
            // Both keys are closed before the help browser is activated. The child key is closed
            // first, as it was opened from the parent.
            if (renvonixRegistryKey != null)
                renvonixRegistryKey.close();

            // Help opens only when a URL was built, the command center exists and the help button
            // is visible.
            if (nextUrl != null &&
                com.renvonix.app.CommandCenter.getSingleton() != null &&
                helpButton.getVisible() == true)
            {
                com.renvonix.app.CommandCenter.getSingleton().activateHelpBrowser(null, nextUrl, startUpIfNotRunning);
            }
        }

        // cleans the temp files created during preview ..
        private void cleanPreviewedFiles()
        {
            // Deletes every file path stored as a value in PDFPublishItemToPDFFilePaths. Delete
            // failures are ignored so the remaining files are still tried.
            if (PDFPublishItemToPDFFilePaths != null && PDFPublishItemToPDFFilePaths.size() > 0)
            {
                HashMapIterator iter = PDFPublishItemToPDFFilePaths.begin();
                while (!iter.atEnd())
                {
                    string pdfFilePath = iter.value() as string;
                    if (pdfFilePath != null && pdfFilePath.Length > 0)
                    {
                        java.io.File pdfFile = null;
                        try
                        {
                            pdfFile = new java.io.File(pdfFilePath);
                            if (pdfFile != null)
                                pdfFile.delete();
                        }
                        catch (Exception)
                        {

                        }
                        finally
                        {
                            pdfFilePath = null;
                            pdfFile = null;
                        }
                    }
                    iter.advance();
                }
                // Clearing the map afterwards makes a second call do nothing.
                PDFPublishItemToPDFFilePaths.clear();
            }
        }

        /// <summary>
        /// Removes one trailing '|' only: "PDF (*.pdf)|*.pdf|" becomes "PDF (*.pdf)|*.pdf". The
        /// input must not be null, since EndsWith is called on it directly.
        /// </summary>
        private static string ensureCorrectFilter(string inputFilter)
        {
            string result = inputFilter;

            if (inputFilter.EndsWith("|"))
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }
    }
}
