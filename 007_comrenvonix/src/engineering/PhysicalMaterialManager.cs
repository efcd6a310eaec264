/*
 * Loads the list of physical materials once, at construction. It reads a material file in the
 * system files directory or, failing that, the copy embedded as a resource.
 * getMaterialInputStreamAsBytes chooses the byte source, readMaterialFile parses it line by line
 * into PhysicalMaterial objects, and getPhysicalMaterials returns the sequence itself, not a copy.
 */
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
        private const string MATERIAL_FILE_NAME = "renvonix_unicode.mtl";
        private static readonly string DEFAULT_MATERIAL_FILE;
        /// <summary>
        /// Filled by the constructor, and cleared and refilled only on the fallback path.
        /// </summary>
        private Sequence physicalMaterials;
        
        public PhysicalMaterialManager() {
            PhysicalMaterialManager pmm = this;
            this.physicalMaterials = new com.fenvovio.jgl.Array();
            pmm.readMaterialFile();
        }
        
        public virtual Sequence getPhysicalMaterials() {
            return this.physicalMaterials;
        }
        
        private void readMaterialFile() {
            PhysicalMaterialManager pmm = this;
            pmm.readMaterialFile(false);
        }
        
        /// <summary>
        /// Reads the material file: one "name, density, mass unit index, distance unit index"
        /// line per material, the density in mass units per cubic distance unit; lines starting
        /// with ';' are comments. A file that cannot be read is replaced by the copy built into
        /// the program.
        /// </summary>
        private void readMaterialFile(bool forceDefault) {
            try {
                // Decodes as UTF-8, with byte order mark detection.
                StreamReader reader = new StreamReader(new MemoryStream(getMaterialInputStreamAsBytes(forceDefault)), System.Text.Encoding.UTF8, true);
                string line;
                while ((line = reader.ReadLine()) != null) {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith(";"))
                        continue;
                    // A line with fewer than four fields, or a number that fails to parse, throws
                    // and sends the whole file to the fallback path. For example, "Steel, 7.85, 1,
                    // 2" gives the name Steel, density 7.85 and unit indexes 1 and 2. The density
                    // uses the invariant culture, so '.' is its decimal separator.
                    string[] fields = line.Split(',');
                    physicalMaterials.add(new PhysicalMaterial(fields[0].Trim(), double.Parse(fields[1].Trim(), System.Globalization.CultureInfo.InvariantCulture), int.Parse(fields[2].Trim()), int.Parse(fields[3].Trim())));
                }
            }
            catch (System.Exception e) {
                // Materials parsed before the failure are discarded before the built-in copy is
                // read. If that copy fails too, the error is reported and whatever it yielded
                // stays in the list.
                ApplicationContext.getSingleton().getProblemReporter().report(e);
                if (!forceDefault) {
                    physicalMaterials.clear();
                    readMaterialFile(true);
                }
            }
        }
        
        private byte[] getMaterialInputStreamAsBytes(bool forceDefault) {
            string materialInputStreamPath = null;
            if (!forceDefault) {
                // The path is the system files directory, a backslash and MATERIAL_FILE_NAME; a
                // missing file or an I/O error falls through to the built-in resource.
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
            object obj = this;
            ObjectImpl.clone(obj);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
