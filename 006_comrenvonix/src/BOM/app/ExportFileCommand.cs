/*
 * Provides a menu command that exports the bill of materials held by a BOMEditor to a file.
 * execute shows a save dialog and loops through processOK and isFileWritable until a writable path
 * is picked or the dialog is cancelled. It then maps the chosen filter to an export format and
 * hands the work to an ExportFileMediator built from the editor's session. isAvailable checks a
 * client permission, and when the root session belongs to a collaboration browser with a context,
 * it also requires being the leader; the browser found by findBrowserForSession is cached in
 * rootEditor.
 */
namespace com.renvonix.BOM.app
{
    public class ExportFileCommand : com.renvonix.ui.MenuCommand
    {
        private BOMEditor editor;
        /// <summary>
        /// Cached drawing browser for the root session; isAvailable sets it once a browser is found
        /// and searches again while it is still null.
        /// </summary>
        private com.renvonix.drawing.app.DrawingBrowser rootEditor;
        /// <summary>
        /// Zero-based filter positions matching the order of entries in the dialog filter; execute
        /// compares the chosen position with icsvWithHiddenRows.
        /// </summary>
        private readonly int ialibre;
        private readonly int icsv;
        private readonly int icsvWithHiddenRows;
        public ExportFileCommand(BOMEditor editor) : base()
        {
            ialibre = 0;
            icsv = 1;
            icsvWithHiddenRows = 2;
            this.editor = editor;
        }

        /// <summary>
        /// Asks for the target file (native, CSV, or CSV with the hidden rows) and exports the
        /// bill of materials there; the directory is remembered for the next export.
        /// </summary>
        public override void execute()
        {
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            // The localized filter text passes through ensureCorrectFilter, so a trailing
            // separator is dropped before the dialog gets it.
            dialog.Filter = ensureCorrectFilter(com.renvonix.executive.locale.LString.getLocalizedString("DOCINTEROP_FILETYPES"));
            dialog.InitialDirectory = editor.getExportDirectory();
            dialog.OverwritePrompt = true;
            dialog.RestoreDirectory = true;
            dialog.Title = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExportFileCommand_483");
            // processOK returns false only when the user cancels; otherwise the chosen file has
            // already passed the write test.
            if (processOK(dialog))
            {
                com.ms.wfc.ui.Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                    // SaveFileDialog.FilterIndex is one-based, so subtracting one aligns it with
                    // the field positions and with getFileFormatForFilterIndex.
                    int filterIndex = dialog.FilterIndex - 1;
                    System.String fileName = dialog.FileName;
                    System.String directory = com.ms.wfc.io.File.getDirectory(fileName);
                    if (directory != null)
                        editor.setExportDirectory(directory);
                    int format = getFileFormatForFilterIndex(filterIndex);
                    System.String extension = com.renvonix.engineering.client.ExportFileMediator.getExtensionForFormat(format);
                    // Ordinal, case-sensitive check: the extension is appended unless the name
                    // already ends with it exactly.
                    if (extension != null && !fileName.EndsWith(extension, System.StringComparison.Ordinal))
                        fileName += extension;
                    com.renvonix.engineering.client.ExportFileMediator mediator = new com.renvonix.engineering.client.ExportFileMediator(editor.getSession());
                    // Hidden rows are included only for the third filter entry (position 2).
                    mediator.setBOMOptions(filterIndex == icsvWithHiddenRows);
                    mediator.export(format, fileName);
                }
                catch (System.Exception e)
                {
                    // Any failure is reported through the application context rather than
                    // propagated; the finally block still restores the previous cursor.
                    com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }
        }

        public override bool isAvailable()
        {
            com.renvonix.executive.locale.LString.getLocalizedString("DOCINTEROP_FILETYPES");
            // Without the 3D import/export permission the command is never available.
            if (!com.renvonix.client.ClientContext.getSingleton().mayUse3DImportExport())
                return false;
            com.renvonix.engineering.IEngineeringSession session = editor.getSession().getRootSession();
            if (session is com.renvonix.drawing.IDrawingSession)
            {
                if (rootEditor == null)
                    rootEditor = findBrowserForSession((com.renvonix.drawing.IDrawingSession)session);
                if (rootEditor != null && rootEditor is com.renvonix.collaboration.ui.CollaborationBrowser)
                {
                    com.renvonix.net.collaboration.CollaborationContext collabCtx =
                        rootEditor
                        .getCollaborationContext();
                    // Inside a collaboration browser with a context, only the leader may export;
                    // in every other case the command is available.
                    if (collabCtx != null)
                    {
                        if (!collabCtx.isLeader())
                            return false;
                        else
                            return true;
                    }
                }
            }
            return true;
        }

        private com.renvonix.drawing.app.DrawingBrowser findBrowserForSession(com.renvonix.drawing.IDrawingSession rootSession)
        {
            java.util.Enumeration workspaces = ((com.renvonix.app.ClientShell)editor.getCommandShell()).getWorkspaceBrowsers().elements();
            while (workspaces.hasMoreElements())
            {
                object next = workspaces.nextElement();
                if (next is com.renvonix.drawing.app.DrawingBrowser)
                {
                    com.renvonix.drawing.IDrawingSession sessCmp = ((com.renvonix.drawing.app.DrawingBrowser)next)
                        .getContext().getSession();
                    // Sessions are matched by reference; the first browser holding the same
                    // session object is returned, and null if none does.
                    if (rootSession == sessCmp)
                        return (com.renvonix.drawing.app.DrawingBrowser)next;
                }
            }
            return null;
        }

        private int getFileFormatForFilterIndex(int filterIndex)
        {
            // For example, position 0 gives 1, positions 1 and 2 give 10, and any other position,
            // such as -1, falls back to 1.
            if (filterIndex == 0)
                return 1;
            else
                if (filterIndex == 1 || filterIndex == 2)
                    return 10;
                else
                    return 1;
        }

        private bool isFileWritable(System.String filename)
        {
            bool result = true;
            try
            {
                bool fileExists = com.ms.wfc.io.File.exists(filename);
                // Opening the file is the write test; a failure surfaces as WinIOException and is
                // caught below.
                com.ms.wfc.io.File testFile = new com.ms.wfc.io.File(filename, 4, 0x40000000);
                testFile.close();
                // A file created only by this probe is deleted again, while a file that existed
                // beforehand is left in place.
                if (!fileExists)
                    com.ms.wfc.io.File.delete(filename);
            }
            catch (com.ms.wfc.io.WinIOException ex)
            {
                com.renvonix.ui.FlatMessageBox.show(editor, com.renvonix.executive.locale.LString.getLocalizedString(
                    "RENVONIX_UNABLE_TO_WRITE", filename), com.renvonix.executive.locale.LString.getLocalizedString(
                    "RENVONIX_RENVONIX_DESIGN"), 0x10);
                // The user has been told which file could not be written before false is returned.
                result = false;
            }
            return result;
        }

        private bool processOK(System.Windows.Forms.SaveFileDialog dialog)
        {
            if (dialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
                if (isFileWritable(dialog.FileName))
                    return true;
                else
                    return processOK(dialog);
            }
            else
                return false;
        }

        private System.String ensureCorrectFilter(System.String inputFilter)
        {
            System.String correctFilter = inputFilter;
            // Only one trailing separator is removed: "Text|*.txt|" becomes "Text|*.txt".
            if (inputFilter.EndsWith("|"))
            {
                correctFilter = correctFilter.Substring(0, correctFilter.Length - 1);
            }
            return correctFilter;
        }
    }
}
