/*
 * Reads or writes a set of LDialog resources stored as child elements of one XML root element, and
 * an instance works in only one mode, chosen by the constructor. In read mode the whole file is
 * loaded at construction and the root's children are kept; each readDialog call turns the next
 * child into an LDialog through a CustomResourceReader. In write mode an empty root is built and
 * the output file is created at once; each writeDialog appends one child filled by a
 * CustomResourceWriter, and nothing reaches disk until close saves the document. A non-null
 * fileStream marks write mode and a non-null dialogs list marks read mode.
 */
using System;
using System.Xml;
using System.IO;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using System.Text;
using com.ms.vjsharp.cor;

namespace com.renvonix.resources {
    public class DialogResourcesFile {
        readonly private XmlDocument document;
        readonly private String filePath;
        readonly private FileStream fileStream;
        readonly private XmlNodeList dialogs;
        /// <summary>
        /// Index of the next child of the root to read; it starts at 0 and only moves forward, so
        /// each dialog is read once.
        /// </summary>
        private int current;
        private const String TAG_ROOT = "Dialogs";
        private const String TAG_DIALOG = "Dialog";
        
        [JavaThrownExceptions(
             "1;java/lang/Exception;"
        )]
        public DialogResourcesFile(java.io.File file, bool isWriting) {
            DialogResourcesFile dialogResourcesFile = this;
            this.document = new System.Xml.XmlDocument();
            this.filePath = file.getAbsolutePath();
            // openToRead and openToWrite can both throw, so a failed open leaves no half-built
            // instance.
            if (!isWriting) {
                this.dialogs = dialogResourcesFile.openToRead();
                this.fileStream = null;
            } else {
                this.dialogs = null;
                // The output file is created or truncated here, so closing without any writeDialog
                // call still replaces it with a file holding only an empty root element.
                this.fileStream = dialogResourcesFile.openToWrite();
            }
        }
        
        [JavaThrownExceptions(
             "1;java/lang/Exception;"
        )]
        public virtual void close() {
            // In read mode fileStream is null and close does nothing, because openToRead already
            // closed its streams.
            if (this.fileStream != null) {
                XmlTextWriter writer = new XmlTextWriter(
                    (System.IO.Stream) this.fileStream, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                // The saved document is UTF-8 and indented with tab characters.
                writer.IndentChar = '\u0009';
                try {
                    this.document.Save(writer);
                } finally {
                    // Both streams are closed in the finally block, so they are released even if
                    // Save throws.
                    FileHelper.closeStream(writer);
                    FileHelper.closeStream(this.fileStream);
                }
            }
        }
        
        public virtual LDialog readDialog() {
            LDialog dialog;
            // Null is returned in write mode and after the last dialog, so callers loop until
            // null; the cast below requires every child of the root to be an element.
            if (((this.dialogs == null) || (this.current >= this.dialogs.Count)
                )) {
                dialog = null;
            } else {
                XmlElement dialogElement 
                    = (XmlElement) this.dialogs.Item(this.current++);
                CustomResourceReader stream 
                    = new CustomResourceReader(dialogElement);
                // readLCustom builds the LDialog through its constructor that takes an
                // ICustomResourceInputStream, which reads from this element's attributes; any
                // failure surfaces as a RuntimeException.
                dialog = (LDialog)stream.readLCustom(
                    java.lang.Class.FromType(typeof(LDialog)));
            }
            return dialog;
        }
        
        public virtual void writeDialog(LDialog dialog) {
            // In read mode the dialog is ignored and no exception is raised.
            if (!(this.fileStream == null)) {
                XmlNode childElement = this.document.CreateNode(
                    XmlNodeType.Element, TAG_DIALOG, null);
                this.document.DocumentElement.AppendChild(childElement);
                CustomResourceWriter writer 
                    = new CustomResourceWriter((XmlElement)childElement);
                dialog.save(writer);
            }
        }
        
        [JavaThrownExceptions(
             "1;java/lang/Exception;")]
        XmlNodeList openToRead() {
            FileStream textIn = null;
            BufferedStream textIn2 = null;
            try {
                textIn = new FileStream(((String)this.filePath), 
                    FileMode.Open, FileAccess.Read);
                textIn2 = new BufferedStream(textIn);
                // With no resolver, Load does not fetch external resources such as a referenced
                // DTD.
                this.document.XmlResolver = null;
                this.document.Load(textIn2);
                XmlElement rootElement = this.document.DocumentElement;
                String elementName = rootElement.Name;
                if (!elementName.Equals(TAG_ROOT)) {
                    throw new java.lang.Exception(
                        "Invalid dialog resources file");
                }
                // The streams can be closed after this return because the document is fully loaded
                // in memory and the list refers to it.
                return rootElement.ChildNodes;
            } finally {
                FileHelper.closeStream(textIn2);
                FileHelper.closeStream(textIn);
            }
        }
        
        [JavaThrownExceptions(
             "1;java/lang/Exception;")]
        FileStream openToWrite() {
            XmlNode rootNode = this.document.CreateNode(
                XmlNodeType.Element, TAG_ROOT, null);
            // The root must exist before writeDialog, which appends to DocumentElement.
            this.document.AppendChild(rootNode);
            FileStream outStream = 
                new FileStream(((String)this.filePath), 
                    FileMode.Create, FileAccess.ReadWrite);
            return outStream;
        }
        
        [JavaFlags(4227077), 
        JavaThrownExceptions(
             "1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
      
        [JavaFlags(4227073)]
        public override String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
