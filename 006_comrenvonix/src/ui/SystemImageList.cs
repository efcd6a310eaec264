/*
 * Maps file extensions to Windows shell icons held in this image list, fetching each extension's
 * icon once and reusing its index afterwards. getImageIndex looks the extension up in extensionMap
 * and, on a miss, builds a SystemImageEntry, whose constructor asks the shell for the icon and
 * appends it to the enclosing list. The image size given at construction decides whether small or
 * large shell icons are requested, and a fallback image index covers null extensions and failed
 * lookups.
 */
namespace com.renvonix.ui
{
    using System;
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.cor;
    
    
    public class SystemImageList : com.ms.wfc.ui.ImageList
    {
        
        /// <summary>
        /// True unless the width passed to the constructor is exactly 32, so a 16x16 or 24x24 list
        /// still asks for small icons.
        /// </summary>
        private bool smallIcons;
        
        /// <summary>
        /// Stays -1 when no fallback image was supplied, so callers can get -1 back.
        /// </summary>
        private int unknownImageIndex;
        
        /// <summary>
        /// Maps extension strings to SystemImageEntry objects; entries that ended up on the
        /// fallback index are kept too, so a failed extension is not looked up again.
        /// </summary>
        private com.fenvovio.jgl.HashMap extensionMap;
        
        public SystemImageList(com.ms.wfc.ui.Image unknownImage) : 
                this(unknownImage, new com.ms.wfc.ui.Point(16, 16))
        {
        }
        
        public SystemImageList(com.ms.wfc.ui.Image unknownImage, com.ms.wfc.ui.Point size) : 
                base(size)
        {
            smallIcons = true;
            unknownImageIndex = -1;
            extensionMap = new com.fenvovio.jgl.HashMap();
            if ((unknownImage != null))
            {
                unknownImageIndex = this.addImage(unknownImage);
            }
            if ((size.x == 32))
            {
                smallIcons = false;
            }
        }
        
        /// <summary>
        /// A null extension skips the cache and returns the fallback index directly.
        /// </summary>
        public virtual int getImageIndex(string extension)
        {
            SystemImageEntry entry;
            int returnValue;
            if ((extension == null))
            {
                returnValue = unknownImageIndex;
            }
            else
            {
                entry = (SystemImageEntry)extensionMap.get(extension);
                if ((entry == null))
                {
                    // Building the entry adds an image to this list, so each distinct extension
                    // grows the list by at most one image.
                    entry = new SystemImageEntry(this, extension);
                    extensionMap.put(extension, entry);
                }
                returnValue = entry.index;
            }
            return returnValue;
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [InnerAttribute()]
        [JavaFlags(34)]
        private class SystemImageEntry
        {
            
            private const int FILE_ATTRIBUTE_NORMAL = 0x80;
            
            private const int SHGFI_SMALLICON = 0x1;
            
            private const int SHGFI_USEFILEATTRIBUTES = 0x10;
            
            private const int SHGFI_ICON = 0x100;
            
            [JavaFlags(0)]
            public string extension;
            
            [JavaFlags(0)]
            public int index;
            
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private SystemImageList enclosingSystemImageListTempName;

            [JavaFlags(0)]
            public SystemImageEntry(SystemImageList enclosingSystemImageListTempName, string extension)
            {
                SystemImageEntry thisTempName = this;
                this.enclosingSystemImageListTempName = enclosingSystemImageListTempName;
                if ((enclosingSystemImageListTempName == null))
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingSystemImageListTempName);
                }
                this.extension = extension;
                // The icon lookup runs inside the constructor, so index is already set when the
                // entry is cached.
                thisTempName.addImages();
            }
            
            private void addImages()
            {
                string tempFilePath = null;
                try
                {
                    com.renvonix.utils.ApplicationContext.getSingleton();
                    string tempDirectoryPath = com.renvonix.utils.ApplicationContext.getTempDirectoryPath();
                    // For example, ".txt" gives "TempIcon.txt"; the extension is appended as
                    // given, with no dot added.
                    string fileName = ("TempIcon" + extension);
                    tempFilePath = com.ms.wfc.io.File.combine(tempDirectoryPath, fileName);
                    com.ms.win32.SHFILEINFO fileinfo = new com.ms.win32.SHFILEINFO();
                    // SHGFI_USEFILEATTRIBUTES makes the shell choose the icon from the name and
                    // the normal-file attribute without touching the disk, so the file need not
                    // exist; SHGFI_SMALLICON is added only in small mode.
                    int result = com.ms.win32.Shell32.SHGetFileInfo(fileName, FILE_ATTRIBUTE_NORMAL, fileinfo, com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(com.ms.win32.SHFILEINFO))), SHGFI_USEFILEATTRIBUTES | SHGFI_ICON | (enclosingSystemImageListTempName.smallIcons ? SHGFI_SMALLICON : 0));
                    // A zero return means no information was retrieved; the exception is caught
                    // below and turned into the fallback index.
                    if ((result == 0))
                    {
                        throw new com.ms.wfc.core.WFCWin32Exception(com.ms.win32.Kernel32.GetLastError());
                    }
                    com.ms.wfc.ui.Icon icon = new com.ms.wfc.ui.Icon(fileinfo.hIcon);
                    index = enclosingSystemImageListTempName.addImage(icon);
                    return;
                }
                catch (System.Exception)
                {
                    // Any failure here, including in the icon or image-list calls, points the
                    // entry at the fallback index, which may be -1.
                    index = enclosingSystemImageListTempName.unknownImageIndex;
                    return;
                }
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
