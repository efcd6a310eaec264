using System;
using System.IO;

using com.renvonix.utils;
using com.ms.wfc.app;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering
{
    [Serializable()]
    public partial class PhysicalMaterialManager {
        /// <summary>
        /// The user copy is looked up under the system files directory. If it is missing or cannot
        /// be read, the embedded resource is used.
        /// </summary>
        private const string MATERIAL_FILE_NAME = "renvonix_unicode.mtl";
        private static readonly string DEFAULT_MATERIAL_FILE;
        private Sequence physicalMaterials;
        
        /// <summary>
        /// The material file is read during construction, so the list is filled before the caller
        /// gets the object.
        /// </summary>
        public PhysicalMaterialManager() {
            PhysicalMaterialManager pmm = this;
            this.physicalMaterials = new com.fenvovio.jgl.Array();
            pmm.readMaterialFile();
        }
        
        public virtual Sequence getPhysicalMaterials() {
            Sequence physicalMaterials = this.physicalMaterials;
            return physicalMaterials;
        }
        
        private void readMaterialFile() {
            PhysicalMaterialManager pmm = this;
            pmm.readMaterialFile(false);
        }
        
        private byte[] getMaterialInputStreamAsBytes(bool forceDefault) {
            string materialInputStreamPath = null;
            // forceDefault skips the file on disk and returns the embedded copy.
            if (!forceDefault) {
                materialInputStreamPath = (ApplicationContext.getSystemFilesDirectoryPath() 
                    + ('\\' + MATERIAL_FILE_NAME));
                if (File.Exists(materialInputStreamPath)) {
                    try {
                        return FileHelper.fileToUByteArray(materialInputStreamPath);
                    }
                    catch (FileNotFoundException) {
                    }
                    catch (IOException) {
                    }
                }
            }
            return bratenia.Properties.Resources.renvonix_unicode_mtl;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            object obj = ((object) (this));
            ObjectImpl.clone(obj);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            string s = ObjectImpl.jloToString(((object) (this)));
            return s;
        }
    }
}
