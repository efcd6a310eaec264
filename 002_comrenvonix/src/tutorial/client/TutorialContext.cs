/*
 * Keeps the single shared list of tutorial folders and ties together the manifest, the two
 * configuration files and the discovery lookup. initialize clears the folders and then loads the
 * manifest, whose parsing adds each folder here through addTutorialFolder. It then loads the
 * standard and user configuration files, which set downloaded versions on those tutorials, and
 * notifies observers once all three have loaded. The download and manifest addresses and the
 * latest manifest version are static and filled by initDiscoveryResources, so they outlive
 * selfDestruct and a new instance. Download and delete events update a tutorial's version and
 * rewrite the matching configuration file from the current in-memory state.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using com.renvonix.executive;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.tutorial.client {
    public class TutorialContext : java.util.Observable, IAutoSingleton {
        public const string TUTORIAL_MANIFEST_FILENAME = @"Tutorial.manifest";
        public const string TUTORIAL_STD_CONFIG_FILENAME = @"Standard.cfg";
        public const string TUTORIAL_USER_CONFIG_FILENAME = @"User.cfg";
        public const int CONFIG_SCHEMA_VERSION = 1;
        // TutorialContext singleton
        private static TutorialContext singleton;
        private static int DEFAULT_LATEST_MANIFEST_VERSION = 1;
        private static string DEFAULT_TUTORIAL_DOWNLOAD_URL;
        private static string DEFAULT_MANIFEST_URL;
        /// <summary>
        /// Static int, so it is 0 until initDiscoveryResources runs, and isManifestOutdated reports
        /// false before then.
        /// </summary>
        private static int latestManifestVersion;
        private static string tutorialDownloadURL;
        private static string manifestURL;
        /// <summary>
        /// Discovery properties read by initDiscoveryResources, named after the getters they fill.
        /// </summary>
        private static readonly string[] DISCOVERY_PROPERTIES = new string[] { "TutorialLatestManifestVersion", "TutorialDownloadURL", "TutorialManifestURL" };
        private static readonly HashMap workspaceToFileMap;
        /// <summary>
        /// Filled through addTutorialFolder as the manifest is parsed and cleared at the start of
        /// initialize; every tutorial lookup here walks these folders.
        /// </summary>
        private Array tutorialFolders;
        // int currentConfigSchemaVersion
        private int currentConfigSchemaVersion;
        // int currentManifestVersion
        private int currentManifestVersion;
        private TutorialContext() : base() {
            {
                // Both versions default to 1 until initialize reads the manifest and the user
                // configuration.
                currentConfigSchemaVersion = 1;
                currentManifestVersion = 1;
                tutorialFolders = new Array();
            }
            // Hands this instance to the application context as it is built, before getSingleton
            // has stored it in the static field.
            ApplicationContext.getSingleton().registerAutoSingleton(this);
        }
        public virtual void selfDestruct() {
            // Drops only the instance reference. The static URLs and latest manifest version stay,
            // and the next getSingleton builds a fresh, empty instance.
            singleton = null;
        } //selfDestruct
        
        public static TutorialContext getSingleton() {
            if (singleton == null) {
                singleton = new TutorialContext();
            }
            return singleton;
        } //getSingleton
        
        public virtual void dump() {
            for (java.util.Enumeration e = tutorialFolders.elements(); e.hasMoreElements(); ) {
                ((TutorialFolder)(e.nextElement())).dump();
            }
        } //dump
        
        public virtual HashMap getAllTutorials() {
            // Rebuilt on every call from the current folders and keyed by uniqueID, so callers see
            // folder changes but each call walks every tutorial.
            HashMap h = new HashMap();
            java.util.Enumeration e1 = tutorialFolders.elements();
            while (e1.hasMoreElements()) {
                TutorialFolder f = (TutorialFolder)(e1.nextElement());
                java.util.Enumeration e2 = f.getChildTutorials().elements();
                while (e2.hasMoreElements()) {
                    Tutorial t = (Tutorial)e2.nextElement();
                    h.add(t.getUniqueID(), t);
                }
            }
            return h;
        } //getAllTutorials
        
        public virtual int getCurrentConfigSchemaVersion() {
            return currentConfigSchemaVersion;
        } //getCurrentConfigSchemaVersion
        
        public virtual int getCurrentManifestVersion() {
            return currentManifestVersion;
        } //getCurrentManifestVersion
        
        public virtual int getLatestManifestVersion() {
            return latestManifestVersion;
        } //getLatestManifestVersion
        
        public virtual string getTutorialDownloadURL() {
            return tutorialDownloadURL;
        } //getTutorialDownloadURL
        
        public virtual string getTutorialFileForWorkspace(string workspaceType) {
            return (String)(workspaceToFileMap.get(workspaceType));
        } //getTutorialFileForWorkspace
        
        public virtual Tutorial getTutorialForFile(string fileName) {
            if (fileName != null) {
                for (java.util.Enumeration e = getAllTutorials().elements(); e.hasMoreElements(); ) {
                    Tutorial t = (Tutorial)(e.nextElement());
                    // Exact, case-sensitive match on the file name. A null name or no match gives
                    // null, and the first match in map order wins.
                    if (StringImpl.equals(fileName, t.getFileName())) {
                        return t;
                    }
                }
            }
            return null;
        } //getTutorialForFile
        
        public virtual Array getTutorialFolders() {
            return tutorialFolders;
        } //getTutorialFolders
        
        public virtual TutorialFolder getTutorialFolderByName(string folderName) {
            if (folderName != null) {
                for (java.util.Enumeration e = getTutorialFolders().elements(); e.hasMoreElements(); ) {
                    TutorialFolder f = (TutorialFolder)(e.nextElement());
                    // Case-sensitive; folders are searched in the order the manifest listed them,
                    // so the first of any same-named folders wins.
                    if (StringImpl.equals(folderName, f.getName())) {
                        return f;
                    }
                }
            }
            return null;
        } //getTutorialFolderByName
        
        public virtual string getTutorialManifestURL() {
            return manifestURL;
        } //getTutorialManifestURL
        
        public virtual void initialize() {
            try {
                // Cleared first so a repeated initialize does not add the manifest's folders a
                // second time.
                tutorialFolders.clear();

                // read version info
                java.io.File manifestFile = new java.io.File(ApplicationContext.getTutorialDirectoryPath(), TUTORIAL_MANIFEST_FILENAME);
                if (!manifestFile.exists()) {
                    ApplicationContext.log(@"Unable to find tutorial manifest file: " + manifestFile.getAbsolutePath());
                    // With no manifest the folders stay empty, the versions keep their old values
                    // and observers are not notified.
                    return;
                }
                TutorialManifest manifest = new TutorialManifest();
                // Parsing the manifest is what fills tutorialFolders, so it must come before
                // either configuration file, whose entries are matched against those tutorials.
                manifest.loadFromFile(manifestFile);
                currentManifestVersion = manifest.getManifestVersion();

                // read default tutorial config
                java.io.File standardConfigFile = getConfigFile(true);
                TutorialConfiguration standardConfig = new TutorialConfiguration(true);
                standardConfig.loadFromFile(standardConfigFile);

                // read user-defined tutorial config
                java.io.File userConfigFile = getConfigFile(false);
                TutorialConfiguration userConfig = new TutorialConfiguration(false);
                // Read after the standard file, so an ID listed in both ends with the user file's
                // version.
                userConfig.loadFromFile(userConfigFile);
                // Only the user file's schema version is kept.
                currentConfigSchemaVersion = userConfig.getSchemaVersion();
                setChanged();
                notifyObservers();
            }
            catch (System.Exception e) {
                // Any failure, including a bad number in a file, is written to the console and
                // ends initialize without notifying observers.
                Console.Write(e.StackTrace);
            }
        } //initialize
        
        /// <summary>
        /// Looks the tutorial server's manifest and download addresses and the latest manifest
        /// version up on the discovery server through the executive; a property the server leaves
        /// empty keeps its default, and a failed lookup throws to the caller.
        /// </summary>
        public virtual void initDiscoveryResources() {
            Executive executive = Executive.getSingleton();
            executive.loadPropertiesFromWeb(DISCOVERY_PROPERTIES);
            string version = executive.getProperty(DISCOVERY_PROPERTIES[0]);
            // Example: a value of " 3 " is trimmed and parsed to 3, and an absent value gives 1.
            // Text that is not a number throws.
            latestManifestVersion = (version != null) ? java.lang.Integer.parseInt(version.Trim()) : DEFAULT_LATEST_MANIFEST_VERSION;
            tutorialDownloadURL = executive.getProperty(DISCOVERY_PROPERTIES[1]) ?? DEFAULT_TUTORIAL_DOWNLOAD_URL;
            manifestURL = executive.getProperty(DISCOVERY_PROPERTIES[2]) ?? DEFAULT_MANIFEST_URL;
        } //initDiscoveryResources
        
        public virtual bool isManifestOutdated() {
            // Example: latest 2 against current 1 is outdated; equal versions are not.
            return latestManifestVersion > currentManifestVersion;
        } //isManifestOutdated
        
        public virtual void onTutorialDelete(Tutorial tutorial) {
            java.io.File tutorialFile = new java.io.File(ApplicationContext.getTutorialDirectoryPath(), tutorial.getFileName());
            // Acts only once the main tutorial file is gone and the tutorial is not standard;
            // otherwise nothing changes.
            if (tutorialFile.exists() || tutorial.isStandard())
            {
            }
            else {
                tutorial.setDownloadedVersionNumber(Tutorial.NOT_DOWNLOADED);
                java.util.Enumeration e = tutorial.getEmbeddedFileNames().elements();
                while (e.hasMoreElements()) {
                    String s = (String)(e.nextElement());
                    java.io.File f = new java.io.File(ApplicationContext.getTutorialDirectoryPath(), s);
                    com.ms.wfc.io.File.setAttributes(f.getAbsolutePath(), 0);
                    if (f.exists()) {
                        f.delete();
                    }
                }
                // Only the user file is rewritten, since standard tutorials never reach this
                // branch.
                saveConfiguration(false);
            }
        } //onTutorialDelete
        
        public virtual void onTutorialDownload(Tutorial tutorial) {
            java.io.File tutorialFile = new java.io.File(ApplicationContext.getTutorialDirectoryPath(), tutorial.getFileName());
            // Does nothing until the main file exists in the tutorial directory.
            if (!tutorialFile.exists()) {
            }
            else {
                // Example: a tutorial at manifest version 3 is marked downloaded at 3, so
                // isOutdated turns false. The configuration file for its kind, standard or user,
                // is then rewritten.
                tutorial.setDownloadedVersionNumber(tutorial.getManifestVersionNumber());
                saveConfiguration(tutorial.isStandard());
            }
        } //onTutorialDownload
        
        public virtual void addTutorialFolder(TutorialFolder folder) {
            tutorialFolders.add(folder);
        } //addTutorialFolder
        
        private java.io.File getConfigFile(bool isStandard) {
            java.io.File configFile = new java.io.File(getConfigFileLocation(isStandard));
            if (!configFile.exists()) {
                // Writes a fresh file from the current state so the caller's loadFromFile finds
                // one; if the save fails, the failure is only logged.
                saveConfiguration(isStandard);
            }
            return configFile;
        } //getConfigFile
        
        private string getConfigFileLocation(bool isStandard) {
            // Example: the tutorial directory plus the platform separator plus Standard.cfg or
            // User.cfg.
            return ApplicationContext.getTutorialDirectoryPath() + java.io.File.separator + (isStandard ? TUTORIAL_STD_CONFIG_FILENAME : TUTORIAL_USER_CONFIG_FILENAME);
        } //getConfigFileLocation
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void saveConfiguration(bool isStandard) {
            try {
                String configFile = getConfigFileLocation(isStandard);
                java.io.File f = new java.io.File(configFile);
                // The old file is removed and rewritten whole rather than updated.
                if (f.exists()) {
                    com.ms.wfc.io.File.setAttributes(f.getAbsolutePath(), 0);
                    f.delete();
                }
                // The new configuration reads the singleton's tutorials, not this instance's, when
                // it serializes.
                TutorialConfiguration config = new TutorialConfiguration(isStandard);
                config.saveToFile(f);
            }
            catch (System.Exception e) {
                // Failures are logged and swallowed, so callers cannot tell that a save failed.
                java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
                ApplicationContext.log(@"Error saving tutorial configuration file.");
                ApplicationContext.logException(t);
            }
        } //saveConfiguration
        
        public override object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //MemberwiseClone
        
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        } //ToString
    }

}
