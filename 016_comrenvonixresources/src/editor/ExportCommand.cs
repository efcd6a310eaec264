/*
 * Runs the Export menu command: it asks for a base file name, checks that the three output files
 * can be written, and asks again until they can or the user cancels. It then builds one map from
 * resource ID to destination string, adds the dialogs and pending dialog edits from the
 * DialogEditor, and writes the map as a string text file, a dialog text file and a resources file.
 * All three names come from the chosen base name plus the destination locale's three-letter code.
 */
using System;
using com.renvonix.ui;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.renvonix.executive.locale;
using com.ms.vjsharp.cor;

namespace com.renvonix.resources.editor {
    /*
     * Represents the "Export" command in the editor's File menu bar.
     * This command writes the current resources to the correct export
     * files.
     */
    
    public class ExportCommand : MenuCommand {
        readonly private DialogEditor dialogEditor;

        readonly private StringEditor editor;

        /// <summary>
        /// These values are passed to the File constructor and the message box unchanged.
        /// </summary>
        private const int FILE_MODE_OPEN_OR_CREATE = 4;
        private const int FILE_ACCESS_WRITE = 1073741824;
        private const int ICON_ERROR = 16;
        
        [JavaFlags(0)]
        public ExportCommand(StringEditor editor) {
            this.editor = editor;
            this.dialogEditor = editor.getDialogEditor();
        }
        
        /// <summary>
        /// Asks for a base file name and writes the destination strings and dialogs as text files
        /// (base_xxx.txt, baseDlg_xxx.txt) and as a resource file (base_xxx.resources).
        /// </summary>
        public override void execute() {
            // The locale code is read once, so the checked names and the written names match.
            LocaleCode code = this.editor.getTable().getDestinationLocaleCode();
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.setInitialDir(this.editor.getExportDirectory());
            dialog.setFileName(Localizer.STRING_RESOURCES_BASE_NAME);
            if (this.processOK(dialog, code)) {
                String baseName = dialog.getFileName();
                // The chosen directory becomes the starting directory for the next export.
                this.editor.setExportDirectory(File.getDirectory(baseName));
                com.fenvovio.jgl.HashMap resourceMap = new com.fenvovio.jgl.HashMap();
                java.util.Enumeration records = this.editor.getTable().getRecords().elements();
                while (records.hasMoreElements()) {
                    StringRecord record = (StringRecord) records.nextElement();
                    // Only destination strings are exported, never the source strings.
                    resourceMap.put(record.resourceID, record.destinationString);
                }
                // Dialogs are added after the strings, so a dialog whose ID equals a string's ID
                // replaces that string in the map.
                this.dialogEditor.fillInDialogResources(resourceMap);
                // The first file takes the non-dialog name and the second the "Dlg" name; both use
                // the same map and locale code.
                ResourceFileHandler.exportToTextFile(resourceMap, 
                    new java.io.File(this.createFileName(baseName, code, ".txt", false)), 
                    new java.io.File(this.createFileName(baseName, code, ".txt", true)), code);
                ResourceFileHandler.writeResources(
                    new java.io.File(this.createFileName(baseName, code, ".resources", false)), resourceMap);
            }
        }

        private String createFileName(String baseName, LocaleCode code, 
            String extension, bool isDialogFile) {
            // For example, base "C:\out\Strings", code "FRA", ".txt" and isDialogFile true give
            // "C:\out\StringsDlg_FRA.txt"; with isDialogFile false it is "C:\out\Strings_FRA.txt".
            String filename = baseName + ((!isDialogFile)?"":"Dlg") + "_" 
                + code.getThreeLetterCode() + extension;
            return filename;
        }
        
        private bool isFileWritable(String filename) {
            bool returnValue = true;
            try {
                bool exists = File.exists(filename);
                // Opening the file for write is the test itself, so a file that did not exist is
                // created by this check.
                File output = new File(filename, FILE_MODE_OPEN_OR_CREATE, 
                    FILE_ACCESS_WRITE);
                output.close();
            } catch (WinIOException ex1) {
                FlatMessageBox.show(this.editor, "Unable to write to " 
                    + filename + ".\n"
                    + "Please check your access rights and retry.", 
                    "Renvonix Design", 
                    ICON_ERROR);
                returnValue = false;
            }
            return returnValue;
        }
        
        private bool processOK(SaveFileDialog dialog, 
            LocaleCode code) {
            ExportCommand exportCommand = this;
            bool b;
            if (dialog.showDialog() 
                == DialogResult.OK) {
                String pathname = this.createFileName(
                    dialog.getFileName(), code, ".txt", 
                    false);
                String pathname2 = this.createFileName(
                    dialog.getFileName(), code, ".txt", 
                    true);
                String pathname3 = this.createFileName(
                    dialog.getFileName(), code, 
                    ".resources", false);
                // The checks short-circuit, so only the first file that cannot be written is
                // reported in each round.
                if ((exportCommand.isFileWritable(pathname) && 
                    exportCommand.isFileWritable(pathname2)) && 
                    exportCommand.isFileWritable(pathname3)) {
                    b = true;
                } else {
                    // A failed check shows the save dialog again by recursion; the result is true
                    // only once all three files pass, and false once the user cancels.
                    b = processOK(dialog, code);
                }
            } else {
                b = false;
            }
            return b;
        }

        [JavaFlags(4227077), 
        JavaThrownExceptions(
             "1;java/lang/CloneNotSupportedException;")]
        public override Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
