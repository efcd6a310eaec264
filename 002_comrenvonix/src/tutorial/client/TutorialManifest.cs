/*
 * Parses the manifest XML into TutorialFolder and Tutorial objects and registers each folder with
 * the TutorialContext singleton as it goes, which is how the context's folder list gets filled.
 * For each Tutorial element it gathers the element's attributes and its Category, UID, Version,
 * Sorting and Size children into a Properties object. It builds the Tutorial from those
 * properties, then attaches the names from the File children. Each reader starts with the cursor
 * on the Tutorial element and returns it there with moveToParent, and readFiles must follow
 * construction because it sets the file array on the built tutorial. serialize writes nothing, so
 * the manifest is only read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using com.renvonix.automation;
using com.renvonix.executive;
using com.renvonix.utils;
using com.ms.win32;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.tutorial.client {
    /// <summary>
    /// This class represents the "manifest" file that defines which tutorials
    /// are available, grouped into tutorial folders.
    /// </summary>
    public class TutorialManifest : XMLSerializable {
        /// <summary>
        /// Read from the manifest; getManifestVersion gives it as a number.
        /// </summary>
        private string manifestVersion;

        public virtual int getManifestVersion() {
            // Throws if the stored text is not a number; the default is 1.
            return java.lang.Integer.parseInt(manifestVersion);
        } //getManifestVersion
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void deserialize() {
            TutorialManifest thisTutorialConfig = this;
            moveToRoot(@"TutorialManifest");
            String ms = getAttribute(@"manifestVersion");
            // A missing or blank attribute keeps the default 1 set in the constructor.
            if (ms == null || StringImpl.length(StringImpl.trim(ms)) <= 0) {
                ApplicationContext.log(@"Tutorial configuration file did not specify a ""manifestVersion"".");
            }
            else {
                manifestVersion = ms;
            }
            if (iterateChildren(@"TutorialFolder")) {
                while (moveToNextChild()) {
                    // Tutorial[] tutorials
                    Array tutorials = new Array();
                    // String folderName
                    String folderName = getAttribute(@"folderName");
                    // String uniqueID
                    String uniqueID = getAttribute(@"uniqueID");
                    // A folder with no Tutorial children is still created and registered with an
                    // empty array.
                    if (iterateChildren(@"Tutorial")) {
                        while (moveToNextChild()) {
                            // Properties properties
                            java.util.Properties properties = new java.util.Properties();
                            // Every tutorial carries its folder's name, since Tutorial reads
                            // FOLDER_NAME from these properties.
                            properties.put(Tutorial.FOLDER_NAME, folderName);
                            thisTutorialConfig.readTutorialAttributes(properties);
                            thisTutorialConfig.readCategory(properties);
                            thisTutorialConfig.readUniqueID(properties);
                            thisTutorialConfig.readVersionNumber(properties);
                            thisTutorialConfig.readSortingID(properties);
                            thisTutorialConfig.readSize(properties);
                            // Tutorial vtutorial
                            Tutorial vtutorial = new Tutorial(properties);
                            // Runs after construction because it sets the file list on the
                            // tutorial object rather than in the properties.
                            thisTutorialConfig.readFiles(vtutorial);
                            tutorials.add(vtutorial);
                            moveToParent();
                        }
                    }
                    // TutorialFolder folder
                    TutorialFolder folder = new TutorialFolder(folderName, uniqueID, tutorials);
                    // Registers with whatever instance getSingleton returns, so this parse adds to
                    // the context even when called outside TutorialContext.initialize.
                    TutorialContext.getSingleton().addTutorialFolder(folder);
                    if (ApplicationContext.getSingleton().getLogLevel() >= 3) {
                        folder.dump();
                    }
                    moveToParent();
                }
            }
        } //deserialize
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void serialize() {
        } //serialize
        
        private void readCategory(java.util.Properties properties) {
            // Only the first Category child is read; with none, CATEGORY stays unset and the
            // tutorial's category is null.
            if (iterateChildren(@"Category")) {
                if (moveToNextChild()) {
                    properties.put(Tutorial.CATEGORY, getAttribute(@"category"));
                    moveToParent();
                }
            }
        } //readCategory
        
        private void readFiles(Tutorial tutorial) {
            Array files = new Array();
            if (iterateChildren(@"File")) {
                while (moveToNextChild()) {
                    // Every File child is collected, in document order.
                    files.add(getAttribute(@"file"));
                    moveToParent();
                }
            }
            tutorial.setFileArray(files);
        } //readFiles
        
        private void readSize(java.util.Properties properties) {
            // With no Size child, SIZE stays unset and the Tutorial constructor fails when parsing
            // it.
            if (iterateChildren(@"Size")) {
                if (moveToNextChild()) {
                    properties.put(Tutorial.SIZE, getAttribute(@"size"));
                    moveToParent();
                }
            }
        } //readSize
        
        private void readSortingID(java.util.Properties properties) {
            if (iterateChildren(@"Sorting")) {
                if (moveToNextChild()) {
                    properties.put(Tutorial.SORT_ID, getAttribute(@"sortID"));
                    moveToParent();
                }
            }
        } //readSortingID
        
        private void readTutorialAttributes(java.util.Properties properties) {
            String s = getAttribute(@"tutorialType");
            // tutorialType is compared in lower case, so Standard or STANDARD gives true. Anything
            // else, or no attribute, gives false; these are the strings Tutorial.readProperties
            // expects.
            String type = s == null || !StringImpl.equals(StringImpl.toLowerCase(s), @"standard") ? @"false" : @"true";
            String fileName = getAttribute(@"fileName");
            String fileNameAndExt = com.ms.wfc.io.File.getExtension(fileName);
            // Example: a fileName of intro becomes intro.chm, while intro.pdf is kept as it is.
            if (fileNameAndExt == null || StringImpl.length(fileNameAndExt) == 0) {
                fileName = fileName + Tutorial.FILE_EXTENSION_COMPILED_HTML;
            }
            properties.put(Tutorial.TYPE, type);
            properties.put(Tutorial.TITLE, getAttribute(@"title"));
            properties.put(Tutorial.FILE_NAME, fileName);
        } //readTutorialAttributes
        
        private void readUniqueID(java.util.Properties properties) {
            // With no UID child, UNIQUE_ID stays unset, so the tutorial's ID is null.
            if (iterateChildren(@"UID")) {
                if (moveToNextChild()) {
                    properties.put(Tutorial.UNIQUE_ID, getAttribute(@"uniqueID"));
                    moveToParent();
                }
            }
        } //readUniqueID
        
        private void readVersionNumber(java.util.Properties properties) {
            // With no Version child, VERSION_NUMBER is unset and the Tutorial constructor's
            // integer parse throws.
            if (iterateChildren(@"Version")) {
                if (moveToNextChild()) {
                    properties.put(Tutorial.VERSION_NUMBER, getAttribute(@"currentVersion"));
                    moveToParent();
                }
            }
        } //readVersionNumber
        
        public TutorialManifest() : base() {
            // This default is used when the manifest gives no version.
            manifestVersion = @"1";
        }
        public override object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //MemberwiseClone
        
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        } //ToString
    }

}
