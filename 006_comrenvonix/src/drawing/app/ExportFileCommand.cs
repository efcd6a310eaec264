using System;
using System.Windows.Forms;
using System.Drawing;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.collaboration.ui;
using com.renvonix.client;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.executive.locale;
using com.renvonix.engineering.app;
using com.renvonix.engineering;
using com.fenvovio.jgl;


namespace com.renvonix.drawing.app
{
    public class ExportFileCommand : MenuCommand
    {
        private DrawingBrowser _editor;
        /// <summary>
        /// Remembers the last chosen filter index across invocations, one slot per mode: slot 0 for
        /// the normal list, slot 1 for markup-only. A zero entry leaves the dialog on its first
        /// filter.
        /// </summary>
        private static int[] filterIndex = new int[8];
        // Characters that are allowed in a file name besides letters and digits of the current locale.
        private readonly String validCharacters = "~!@#$%^&()_+=-][}{\"'; ";
        /// <summary>
        /// Filter positions in the save dialog. execute() resets and renumbers them on every run
        /// because the visible list depends on permissions and markup mode.
        /// </summary>
        int ialibre = 1;
        int iautocad2007Dwg = 2;
        int iautocad2007Dxf = 3;
        int iautocad2004Dwg = 4;
        int iautocad2004Dxf = 5;
        int iautocad2000Dwg = 6;
        int iautocad2000Dxf = 7;
        int iautocad14Dwg = 8;
        int iautocad14Dxf = 9;
        int ijpg = 10;
        int ibmp = 11;
        int iemf = 12;
        int ipng = 13;
        int itiff = 14;
        int igif = 15;
        public ExportFileCommand(DrawingBrowser editor)
        {
            this._editor = editor;
        }
        /// <summary>
        /// The dialog's filter list changes with the user's rights, so the i* fields are renumbered
        /// first. Every later comparison of the chosen FilterIndex depends on that numbering.
        /// </summary>
        public override void execute() {
		    int _filterIndexArrayIndex = 0;
		    bool markuped = _editor.canMarkupOnly();
		    // Markup-only mode offers a different filter list, so it stores its last choice in a
		    // separate slot. Restoring the other mode's index would select the wrong format.
		    if (markuped)
			    _filterIndexArrayIndex = 1;
		
		    _editor.getActiveSheetViewer().activateDefaultListener();
		    
		    SaveFileDialog dialog = new SaveFileDialog();
		    dialog.DefaultExt = ".stp";
		     //=== Localization: get localized strings
		    String renvonixFilter = LString.getLocalizedString("DLG_ExportFileCommand_473");
		    String autocad2007DwgFilter = LString.getLocalizedString("DLG_ExportFileCommand_DWG_2007");
		    String autocad2007DxfFilter = LString.getLocalizedString("DLG_ExportFileCommand_DXF_2007");
		    String autocad2004DwgFilter = LString.getLocalizedString("DLG_ExportFileCommand_DWG_2004");
		    String autocad2004DxfFilter = LString.getLocalizedString("DLG_ExportFileCommand_DXF_2004");      
		    String autocad2000DwgFilter = LString.getLocalizedString("DLG_ExportFileCommand_DWG_2000");
		    String autocad2000DxfFilter = LString.getLocalizedString("DLG_ExportFileCommand_DXF_2000");
		    String autocad14DwgFilter = LString.getLocalizedString("DLG_ExportFileCommand_DWG_14");
		    String autocad14DxfFilter = LString.getLocalizedString("DLG_ExportFileCommand_DXF_14");	
		    String jpegFilter = LString.getLocalizedString("RENVONIX_JPEG_IMAGE_FILE");
		    String bmpFilter = LString.getLocalizedString("RENVONIX_BITMAP_FILE_BMP");
		    String emfFilter = LString.getLocalizedString("RENVONIX_ENHANCED_METAFILE_FILE");
		    String pngFilter = LString.getLocalizedString("RENVONIX_PNG_FILE_PNG");
		    String tiffFilter = LString.getLocalizedString("RENVONIX_TIFF_FILE_TIFF");
		    String gifFilter = LString.getLocalizedString("RENVONIX_GIF_FILE_GIF");
		
		    // These values must match the dialog's filter indices, which may be localized
		
		    ialibre = 1;
		    iautocad2007Dwg = 2;
		    iautocad2007Dxf = 3;
		    iautocad2004Dwg = 4;
		    iautocad2004Dxf = 5;	  
		    iautocad2000Dwg = 6;
		    iautocad2000Dxf = 7;
		    iautocad14Dwg = 8;
		    iautocad14Dxf = 9;	
		    ijpg = 10;
		    ibmp = 11;
		    iemf = 12;
		    ipng = 13;
		    itiff = 14;
		    igif = 15;
		    // Export Preferences allows an administrator to restrict what formats designers can import/export
		    ClientContext context = ClientContext.getSingleton();
		    bool can3DImportExport = context.mayUse3DImportExport();
		
		    // Without 3D import/export rights only the eight DWG/DXF entries are listed. Each
		    // moves down one place (2007 DWG becomes index 1), and ialibre becomes 0, which no
		    // dialog index can match. The image indices keep their defaults, but no entry is shown
		    // at those positions.
		    if (!can3DImportExport) {
			    // Adjust the filter indices
			    ialibre = 0;
			    iautocad2007Dwg = 1;
			    iautocad2007Dxf = 2;
			    iautocad2004Dwg = 3;
			    iautocad2004Dxf = 4; 
			    iautocad2000Dwg = 5;
			    iautocad2000Dxf = 6;
			    iautocad14Dwg = 7;
			    iautocad14Dxf = 8;
			    
			    // Normal renvonix filter cannot be chosen
			    dialog.Filter = ensureCorrectFilter(autocad2007DwgFilter + autocad2007DxfFilter + autocad2004DwgFilter + autocad2004DxfFilter + autocad2000DwgFilter + autocad2000DxfFilter + autocad14DwgFilter + autocad14DxfFilter);
		    }
		    else if (markuped) {
			    // Markup-only mode drops the native entry, so every remaining index moves down by
			    // one, e.g. jpg goes from 10 to 9. The order here must match the concatenation
			    // order on the next filter line.
			    ialibre = 0;
			    iautocad2007Dwg = 1;
			    iautocad2007Dxf = 2;
			    iautocad2004Dwg = 3;
			    iautocad2004Dxf = 4; 
			    iautocad2000Dwg = 5;
			    iautocad2000Dxf = 6;	  
			    iautocad14Dwg = 7;
			    iautocad14Dxf = 8;
			    ijpg = 9;
			    ibmp = 10;
			    iemf = 11;
			    ipng = 12;
			    itiff = 13;
			    igif = 14;
			    
			    // Normal renvonix filter cannot be chosen
			    dialog.Filter = ensureCorrectFilter(autocad2007DwgFilter + autocad2007DxfFilter + autocad2004DwgFilter + autocad2004DxfFilter + autocad2000DwgFilter + autocad2000DxfFilter + autocad14DwgFilter + autocad14DxfFilter + jpegFilter + bmpFilter + emfFilter + pngFilter + tiffFilter + gifFilter);
		    }
		    else {
			    dialog.Filter = ensureCorrectFilter(renvonixFilter + autocad2007DwgFilter + autocad2007DxfFilter + autocad2004DwgFilter + autocad2004DxfFilter + autocad2000DwgFilter + autocad2000DxfFilter + autocad14DwgFilter + autocad14DxfFilter + jpegFilter + bmpFilter + emfFilter + pngFilter + tiffFilter + gifFilter);
		    }
		    // The stored index can come from a run whose list differed in length, e.g. after a
		    // permission change. In that case it points at another format or past the end of the
		    // list.
		    dialog.FilterIndex = filterIndex[_filterIndexArrayIndex];
		    dialog.InitialDirectory = _editor.getExportDirectory(); // Get last directory
		    dialog.OverwritePrompt = true;
		    dialog.RestoreDirectory = true;
		    dialog.Title = LString.getLocalizedString("DLG_ExportFileCommand_483");
		
		    // Try sheet name    	
		    IWorkspace workspace = _editor.getContext().getSession().getWorkspace();
		    String fileName = (String) workspace.getProperty("name");
		    // The workspace name is proposed as the file name only if every character is a locale
		    // letter or digit or appears in validCharacters. Otherwise the field stays empty.
		    if (validateFileNameToLocale(fileName))
			    dialog.FileName = fileName;
		
		    //=====================================
		    // Show save file dialog.
		    //=====================================
		    if (processOK(dialog)) {
			    IDrawingSession drawingSession = _editor.getContext().getSession();
			
			    // --- Create new export mediator
			    ExportFileMediator mediator = new ExportFileMediator(drawingSession);
			
			    com.ms.wfc.ui.Cursor cursor = _editor.getCursor();
			
			    //-------------------------------------------------------
			    // Wrap entire save in a try-catch
			    //-------------------------------------------------------
			    try {
				
				    _editor.setCursor(com.ms.wfc.ui.Cursor.WAIT);
				
				    String fileName1 = dialog.FileName;
				
				    // Saved before the export runs, so the choice is remembered even if the export
				    // later throws or is cancelled.
				    filterIndex[_filterIndexArrayIndex] = dialog.FilterIndex;
			    	
			    	
				    // Check pre-processing if AutoCAD or EMF export has been chosen
				    if (filterIndex[_filterIndexArrayIndex] == iautocad2007Dwg ||
				            filterIndex[_filterIndexArrayIndex] == iautocad2007Dxf ||
				            filterIndex[_filterIndexArrayIndex] == iautocad2004Dwg ||
				            filterIndex[_filterIndexArrayIndex] == iautocad2004Dxf ||
				            filterIndex[_filterIndexArrayIndex] == iautocad2000Dwg ||
				            filterIndex[_filterIndexArrayIndex] == iautocad2000Dxf || 
				            filterIndex[_filterIndexArrayIndex] == iautocad14Dwg ||
				            filterIndex[_filterIndexArrayIndex] == iautocad14Dxf ||
				            filterIndex[_filterIndexArrayIndex] == iemf
				    ) 
				    {		        
					    // The return happens inside the try, so the finally block still restores
					    // the cursor.
					    if (!savePreProcess(drawingSession))
						    return; // Export cancelled
				    }	
				    
		
				    // Convert the file back to a directory, and store the result
				    String fileDirOnly = com.ms.wfc.io.File.getDirectory(fileName1);
				    if (fileDirOnly != null) 
				    {
					    _editor.setExportDirectory(fileDirOnly);
				    }
				    
				    // Convert filterIndex to fileFormat					
                    int format = getFileFormatForFilterIndex(filterIndex[_filterIndexArrayIndex]);
					
                    // If the given format has an associated extension, and the 
                    // file name doesn't have that extension, then add it!
                    String ext = ExportFileMediator.getExtensionForFormat(format);
                    // The comparison is ordinal and case-sensitive, so "a.DWG" with a lowercase
                    // extension gets the extension appended again. A null extension leaves the
                    // name as typed.
                    if (ext != null && !fileName1.EndsWith(ext, StringComparison.Ordinal))
                        fileName1 += ext;

				    // These codes must agree with getFileFormatForFilterIndex. Changing one
				    // without the other makes the appended extension and the exported format
				    // disagree.
				    if (filterIndex[_filterIndexArrayIndex] == ialibre) {
					    mediator.export(1, fileName1);				    
				    }
				    // Export Autodesk 2007 Dwg
				    else if (filterIndex[_filterIndexArrayIndex] == iautocad2007Dwg) {
					    mediator.export(32, fileName1);				    
				    }
				    // Export Autodesk 2007 Dxf
				    else if (filterIndex[_filterIndexArrayIndex] == iautocad2007Dxf) {
					    mediator.export(33, fileName1);				    
				    }
				    // Export Autodesk 2004 Dwg
				    else if (filterIndex[_filterIndexArrayIndex] == iautocad2004Dwg) {
					    mediator.export(24, fileName1);				    
				    }
				    // Export Autodesk 2004 Dxf
				    else if (filterIndex[_filterIndexArrayIndex] == iautocad2004Dxf) {
					    mediator.export(31, fileName1);				    
				    }    
				    // Export Autodesk 2000 Dwg
				    else if (filterIndex[_filterIndexArrayIndex] == iautocad2000Dwg) {
					    mediator.export(11, fileName1);				    
				    }
				    // Export Autodesk 2000 Dxf
				    else if (filterIndex[_filterIndexArrayIndex] == iautocad2000Dxf) {
					    mediator.export(12, fileName1);				    
				    }
				    // Export Autodesk 14 Dwg
				    else if (filterIndex[_filterIndexArrayIndex] == iautocad14Dwg) {
					    mediator.export(13, fileName1);				    
				    }
				    // Export Autodesk 14 Dxf
				    else if (filterIndex[_filterIndexArrayIndex] == iautocad14Dxf) {
					    mediator.export(14, fileName1);				    
				    }
				    // save JPGSnapshot & other pictures	  
				    else if (filterIndex[_filterIndexArrayIndex] == ijpg || filterIndex[_filterIndexArrayIndex] == ibmp || filterIndex[_filterIndexArrayIndex] == itiff || filterIndex[_filterIndexArrayIndex] == igif || filterIndex[_filterIndexArrayIndex] == ipng) {
					    // All five raster formats go through the same snapshot call with the name
					    // as typed plus its extension. The chosen format is not passed on.
					    _editor.getActiveSheetViewer().saveJPGSnapshot(fileName1);
				    }						
				
				    // Export enhanced metafile
				    else if (filterIndex[_filterIndexArrayIndex] == iemf) {
					    GeometryCanvas currentCanvas = _editor.getActiveSheetViewer().getCanvas();
					    ExtentUV fulfilExtents = currentCanvas.getFrontPlaneExtents();
					    com.ms.wfc.ui.Graphics inputg = com.ms.wfc.ui.Graphics.createScreenGraphics();
    					
					    // Device cap 8 is the horizontal size in pixels and 4 is the size in
					    // millimetres. The metafile frame is therefore sized in 0.01 mm units: for
					    // example 100*320/1280 = 25 per pixel, so an 800 px wide canvas gives
					    // 20000.
					    int resolution = com.ms.wfc.win32.Windows.GetDeviceCaps(inputg.getHandle(), 8);     // HORZRES
					    int resolutionLPI = com.ms.wfc.win32.Windows.GetDeviceCaps(inputg.getHandle(), 4);  // HORZSIZE
					    double resScaleFactor1 = 100.0 * resolutionLPI / resolution;
					
					    com.ms.wfc.ui.Rectangle rect = currentCanvas.getClientRect();	
					    com.ms.wfc.ui.Rectangle screenSize = new com.ms.wfc.ui.Rectangle(0,0,(int) (rect.width * resScaleFactor1),(int)(rect.height * resScaleFactor1));
					    com.ms.wfc.ui.Metafile metafile = new com.ms.wfc.ui.Metafile(screenSize);

					    currentCanvas.printScreen(metafile.getGraphics(), fulfilExtents, false);
					    metafile.getHandle();
					    com.ms.wfc.ui.Point outputSize = metafile.getRenderedSize(inputg);
					    // The screen DC is released only on the success path. If printScreen or
					    // getRenderedSize throws, it is not disposed.
					    inputg.dispose();
					    com.ms.wfc.io.File svm = new com.ms.wfc.io.File(fileName1, 2);
					    metafile.save(svm);
					    svm.close();
					    metafile.dispose();
				    }			
			    }
			    catch (Exception e) {
				    // Any failure during export or pre-processing ends here. The user sees one
				    // generic message and the exception is logged, not rethrown.
				    FlatMessageBox.show(LString.getLocalizedString("DLG_ExportFileCommand_1458"), LString.getLocalizedString("DLG_ExportFileCommand_490"), com.ms.wfc.ui.MessageBox.ICONEXCLAMATION);
                    Console.WriteLine("Exception in ExportFileCommand.execute () - " + e.Message);                
				    com.renvonix.utils.ApplicationContext.logException(e);
			    }
				
			    //------------------------------
			    // Always restore cursor.
			    //------------------------------
			    finally {
				    _editor.setCursor(cursor);
			    }
		    }    	
	    }
        
        
        
        /**
        * Checks the drawing before an AutoCAD or metafile export.
        * Offers to reproject views with hidden line data and warns about
        * BOM views that have no table.
        * @return true:  Continue export
        *         false: Cancel export
        */
        public virtual bool savePreProcess(IDrawingSession drawingSession)
        {
            // Stays true. The method returns false only through the early return when the user
            // cancels.
            bool returnValue = true;

            // first check if there are any FHL-views visible
            Sequence fhlViews = _editor.areAnyViewsWithFHLData(true);
            // Yes reprojects the affected views before exporting. No exports them unchanged.
            // Cancel, or closing the box, aborts the export.
            if (!fhlViews.isEmpty()) {
                // Yes: FHL-views visible -> ask user to recalc them or to cancel scheduled export
                int choice = FlatMessageBox.show(_editor, LString.getLocalizedString("FHL_VIEW_EXPORT_INFORMATION"), LString.getLocalizedString("FHL_VIEW_EXPORT_QUESTION"), com.ms.wfc.ui.MessageBox.YESNOCANCEL | com.ms.wfc.ui.MessageBox.ICONQUESTION);

                // user chose Yes
                if (choice == com.ms.wfc.ui.DialogResult.YES)
                {
                    drawingSession.reprojectViews(fhlViews, false, true, 1);
                }
                else
                    if (choice != com.ms.wfc.ui.DialogResult.NO)
                        return false;

                    // else do not recalc but continue with export of the views in which fhl does not seem to work
            }

            // iterate over the BOM views on the active sheet
            Sequence bomViews = drawingSession.getWorkspace().getBOMViewsOnActiveSheet();

            ForwardIterator bv_it = bomViews.start();

            while (bv_it.hasMoreElements())
            {
                // now the element is got by usage of the iterator
                IBOMView candidate = ((IBOMView) (bv_it.get()));

                // Warns once about the first BOM view without a table and stops scanning. The
                // export still continues, and returnValue is not changed.
                if (candidate.getBOMTable() == null)
                {
                    FlatMessageBox.show(_editor, LString.getLocalizedString("DLG_BOM_TABLE_UNAVAILABLE"), LString.getLocalizedString("DLG_BOM_VIEW_NOT_EXPORTED"), com.ms.wfc.ui.MessageBox.ICONEXCLAMATION);
                    break;
                }

                bv_it.advance();
            }

            return returnValue;
        }
        
        
        
	    /// <summary>
	    /// In a collaboration session only the leader may export. Without a collaboration context,
	    /// or outside collaboration, export is always available.
	    /// </summary>
	    public override bool isAvailable() {
		    // make sure this command is only available to colab leader		
		    if (_editor is CollaborationBrowser) {
			    CollaborationContext cc = _editor.getCollaborationContext();
			    return cc != null ? cc.isLeader() : true;
		    }		
		    return true;
	    }        
        
        
        
        private int getFileFormatForFilterIndex(int filterIndex) {
            int format;

            // Unknown indices, including ones left stale from another filter list, fall back to
            // format 1.
            if (filterIndex == ialibre)
                format = 1;
            else if (filterIndex == iautocad2007Dwg)
                format = 32; // DWG 2007
            else if (filterIndex == iautocad2007Dxf)
                format = 33; // DXF 2007
            else if (filterIndex == iautocad2004Dwg)
                format = 24; // DWG 2004
            else if (filterIndex == iautocad2004Dxf)
                format = 31; // DXF 2004
            else if (filterIndex == iautocad2000Dwg)
                format = 11; // DWG 2000
            else if (filterIndex == iautocad2000Dxf)
                format = 12; // DXF 2000
            else if (filterIndex == iautocad14Dwg)
                format = 13; // DWG 14
            else if (filterIndex == iautocad14Dxf)
                format = 14; // DXF 14
            else if (filterIndex == ijpg)
                format = 25; // JPG
            else if (filterIndex == ibmp)
                format = 26; // BMP
            else if (filterIndex == iemf)
                format = 30; // EMF
            else if (filterIndex == ipng)
                format = 27; // PNG
            else if (filterIndex == itiff)
                format = 28; // TIFF
            else if (filterIndex == igif)
                format = 29; // GIF
            else
                format = 1;
            
            return format;
        }
        
        
        
        /// <summary>
        /// Tests writability by actually opening the file for write. A file that did not exist
        /// before is deleted again, so the test leaves no file behind. Any other exception type
        /// propagates to the caller.
        /// </summary>
        private bool isFileWritable(String filename)
        {
            bool writable = true;
            
            try
            {
                bool existed = com.ms.wfc.io.File.exists(filename);
                com.ms.wfc.io.File testFile = new com.ms.wfc.io.File(filename, 4, 0x40000000);
                testFile.close();
                if (!existed)
                    com.ms.wfc.io.File.delete(filename);
            }
            catch(com.ms.wfc.io.WinIOException)
            {
                FlatMessageBox.show(_editor, LString.getLocalizedString("RENVONIX_UNABLE_TO_WRITE", filename), LString.getLocalizedString("RENVONIX_RENVONIX_DESIGN"), com.ms.wfc.ui.MessageBox.ICONERROR);
                writable = false;
            }
            
            return writable;
        }
        
        
        
        
        // Shows the dialog until the user cancels or picks a writable file.
        private bool processOK(SaveFileDialog dialog)
		{
            ExportFileCommand dis = this;
            // Re-shows the dialog after each unwritable choice. Recursion depth grows with each
            // retry, and Cancel ends it with false.
            if (dialog.ShowDialog().Equals(DialogResult.OK))
                if (dis.isFileWritable(dialog.FileName))
                    return true;
                else
                    return dis.processOK(dialog);
            else
                return false;

        }
        
        
        
        /**
        * Validate that the filename meets the appropriate guidelines set by Microsoft.
        * @param fileName - A file name string.
        * @return true if the filename is valid, false otherwise. */
        private bool validateFileNameToLocale(String fileName) {
            // A null name throws here. An empty name passes and yields true.
            char[] n = fileName.ToCharArray();
            
            for (int i = 0; i < n.Length; i++) {
                if (!(validCharacters.IndexOf(n[i]) != -1 || com.ms.win32.User32.IsCharAlphaNumeric(n[i])))
                    return false;
            }
            return true;
        }
        
        
        
        /**
        * Workaround so that dialog filters will work with localized strings requiring many pipe characters.
        * For some reason, the filter string throws an error if it ends with a pipe even though
        * the Microsoft documentation says that it is supposed to work.  Specifically, it splits apart the
        * first N bits of the string until it gets an empty string 
        * at the end.  Removing the pipe should work fine because MS says that the string
        * will work properly as long as the filter entries are properly paired. */
        private String ensureCorrectFilter(String inputFilter) {
            String outputFilter = inputFilter;
            // Removes only one trailing pipe. A filter that ends in "||" still ends with a pipe
            // afterwards.
            if (inputFilter.EndsWith("|")) {
                outputFilter = outputFilter.Substring(0, outputFilter.Length - 1);
            }
            return outputFilter;
        }
    }
}
