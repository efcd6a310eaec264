/*
 * Holds the metadata of one tutorial and tracks how far the local copy lags behind the manifest.
 * The metadata comes from a Properties object that TutorialManifest builds from the manifest: file
 * name, size, category, title, folder name, version and standard flag. TutorialConfiguration and
 * TutorialContext later set the downloaded version, and TutorialManifest sets the embedded file
 * list. The downloaded version starts at NOT_DOWNLOADED, and isAvailable and isOutdated compare it
 * with the manifest version to tell missing, stale and current copies apart. Two tutorials are
 * equal when their unique IDs match regardless of case.
 */
using System;
using com.renvonix.addon.client;
using com.renvonix.automation;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.server;
using com.renvonix.utils;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.tutorial.client {
    public class Tutorial {
        // int NOT_DOWNLOADED
        public const int NOT_DOWNLOADED = -1;
        // String FILE_EXTENSION_COMPILED_HTML
        public const string FILE_EXTENSION_COMPILED_HTML = ".chm";
        // int ID_NOTIFICATION
        public const int ID_NOTIFICATION = 4242;
        // String HELP_CALLBACK_PREFIX
        public const string HELP_CALLBACK_PREFIX = "#command_";
        // String COMMAND_ACTIVATE_TAB
        public const string COMMAND_ACTIVATE_TAB = "tutorial_tab";
        // String COMMAND_IMPORT_FILE
        public const string COMMAND_IMPORT_FILE = "import_file_";
        // String COMMAND_ASSEMBLY_IMPORT_FILE
        public const string COMMAND_ASSEMBLY_IMPORT_FILE = "assembly_import_file_";
        // String UNIQUE_ID
        public const string UNIQUE_ID = "UNIQUE_ID";
        // String SIZE
        public const string SIZE = "SIZE";
        // String TYPE
        public const string TYPE = "TYPE";
        // String URL
        public const string URL = "URL";
        // String TITLE
        public const string TITLE = "TITLE";
        // String FILE_NAME
        public const string FILE_NAME = "FILE_NAME";
        // String SORT_ID
        public const string SORT_ID = "SORT_ID";
        // String VERSION_NUMBER
        public const string VERSION_NUMBER = "VERSION_NUMBER";
        // String FOLDER_NAME
        public const string FOLDER_NAME = "FOLDER_NAME";
        // String CATEGORY
        public const string CATEGORY = "CATEGORY";
        // String TYPE_UNKNOWN
        public const string TYPE_UNKNOWN = "unknown";
        // String TYPE_PART
        public const string TYPE_PART = "part";
        // String TYPE_ASSEMBLY
        public const string TYPE_ASSEMBLY = "assembly";
        // String TYPE_DRAWING
        public const string TYPE_DRAWING = "drawing";
        // String TYPE_SHEET_METAL_PART
        public const string TYPE_SHEET_METAL_PART = "sheet metal";
        // String TYPE_BOM
        public const string TYPE_BOM = "bill of materials";
        // String uniqueID
        private string uniqueID;
        // String category
        private string category;
        // float size
        private float size;
        // String url
        private string url;
        // String title
        private string title;
        // String fileName
        private string fileName;
        // int manifestVersion
        private int manifestVersion;
        // int downloadedVersion
        private int downloadedVersion;
        // String folderName (i.e. higher order folder name)
        private string folderName;
        // boolean downloading
        private bool downloading;
        // boolean standard
        private bool standard;
        /// <summary>
        /// Names of the files that make up the tutorial, relative to the tutorial directory. The
        /// list starts empty and is replaced by TutorialManifest.readFiles through setFileArray,
        /// and TutorialContext.onTutorialDelete deletes each listed file.
        /// </summary>
        private Array files;
        public Tutorial(java.util.Properties properties) : base() {
            {
                // Every new tutorial starts as not downloaded; a matching entry in a configuration
                // file or a completed download later sets the real version.
                downloadedVersion = NOT_DOWNLOADED;
                standard = true;
                files = new Array();
            }
            // Runs after the defaults, so the standard flag read here replaces the true set above.
            readProperties(properties);
        }
        public virtual void dump() {
            // Logs every field, the computed URL and each embedded file name.
            ApplicationContext.log(@"   title: " + title);
            ApplicationContext.log(@"   uniqueID: " + uniqueID);
            ApplicationContext.log(@"   manifest Version number: " + manifestVersion);
            ApplicationContext.log(@"   downloaded Version number: " + downloadedVersion);
            ApplicationContext.log(@"   category = " + category);
            ApplicationContext.log(@"   folderName = " + folderName);
            ApplicationContext.log(@"   fileName: " + fileName);
            ApplicationContext.log(@"   size: " + size);
            ApplicationContext.log(@"   URL: " + getURL());
            ApplicationContext.log(@"   isStandard: " + standard);
            ApplicationContext.log(@"   Files: ");
            java.util.Enumeration e = files.elements();
            while (e.hasMoreElements()) {
                ApplicationContext.log("\t\t" + e.nextElement());
            }
            ApplicationContext.log(@"   ******************************************");
        } //dump
        
        /// <summary>
        /// Any non-Tutorial, including null, is unequal; the IDs Intro and intro count as the same
        /// tutorial.
        /// </summary>
        public override bool Equals(object that) {
            if (that is Tutorial) {
                Tutorial t = ((Tutorial)that);
                return StringImpl.equalsIgnoreCase(t.uniqueID, uniqueID);
            }
            else {
                return false;
            }
        } //equals
        
        public virtual int getDownloadedVersionNumber() {
            return downloadedVersion;
        } //getDownloadedVersionNumber
        
        public virtual Array getEmbeddedFileNames() {
            return files;
        } //getEmbeddedFileNames
        
        public virtual string getFileExtension() {
            return com.ms.wfc.io.File.getExtension(fileName);
        } //getFileExtension
        
        public virtual string getFileName() {
            return fileName;
        } //getFileName
        
        public virtual string getFolderName() {
            return folderName;
        } //getFolderName
        
        public virtual int getManifestVersionNumber() {
            return manifestVersion;
        } //getManifestVersionNumber
        
        public virtual float getSize() {
            return size;
        } //getSize
        
        public virtual string getTitle() {
            return title;
        } //getTitle
        
        public virtual string getCategory() {
            return category;
        } //getCategory
        
        public virtual string getUniqueID() {
            return uniqueID;
        } //getUniqueID
        
        public virtual string getURL() {
            // The download URL is joined directly to the file name with no separator added, so it
            // must end in one. It is read from the context on each call, so it follows any later
            // discovery lookup.
            return TutorialContext.getSingleton().getTutorialDownloadURL() + getFileName();
        } //getURL
        
        public virtual bool isAvailable() {
            // Any version other than -1 counts as downloaded, including 0.
            return downloadedVersion != NOT_DOWNLOADED;
        } //isAvailable
        
        public virtual bool isDownloading() {
            return downloading;
        } //isDownloading

        public virtual bool isHelpFile() {
            string e = getFileExtension();
            // The comparison ignores case, so a name ending in .CHM counts as a help file; a null
            // extension never does.
            return e != null && StringImpl.equalsIgnoreCase(e, FILE_EXTENSION_COMPILED_HTML);
        } //isHelpFile
        
        public virtual bool isOutdated() {
            // Example: downloaded 2 with manifest 3 is outdated, and downloaded 3 is not. A
            // not-downloaded tutorial (-1) is never outdated, because isAvailable fails first.
            return isAvailable() && downloadedVersion < manifestVersion;
        } //isOutdated
        
        public virtual bool isStandard() {
            return standard;
        } //isStandard
        
        public virtual void setDownloading(bool isDownloading) {
            downloading = isDownloading;
        } //setDownloading
        
        public virtual void setDownloadedVersionNumber(int downloadedVersion) {
            this.downloadedVersion = downloadedVersion;
        } //setDownloadedVersionNumber
        
        /// <summary>
        /// Keeps the caller's array itself, not a copy.
        /// </summary>
        public virtual void setFileArray(Array files) {
            this.files = files;
        } //setFileArray
        
        private void readProperties(java.util.Properties properties) {
            uniqueID = properties.getProperty(UNIQUE_ID);
            // The SIZE parse here and the VERSION_NUMBER parse below need those keys. If the
            // manifest lacked the Size or Version element or held a non-number, the parse throws
            // and the tutorial is not built.
            size = (java.lang.Float.valueOf(properties.getProperty(SIZE))).floatValue();
            category = properties.getProperty(CATEGORY);
            title = properties.getProperty(TITLE);
            fileName = properties.getProperty(FILE_NAME);
            manifestVersion = java.lang.Integer.parseInt(properties.getProperty(VERSION_NUMBER));
            folderName = properties.getProperty(FOLDER_NAME);
            String type = properties.getProperty(TYPE);
            // True only for the exact lower-case string true, which TutorialManifest writes for a
            // tutorialType of standard; a missing TYPE gives false.
            standard = type != null && StringImpl.equals(type, @"true");
        } //readProperties
        
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //MemberwiseClone
        
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        } //ToString
    }

}
