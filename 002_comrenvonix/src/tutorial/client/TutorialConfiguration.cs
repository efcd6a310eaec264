/*
 * Reads and writes the downloaded version of each tutorial as XML, working on the tutorials
 * already loaded from the manifest through TutorialContext. Reading matches each listed uniqueID
 * against those tutorials and sets its downloaded version, so the manifest must be loaded first,
 * and IDs it lacks are skipped. Writing lists every available tutorial whose standard flag equals
 * this instance's, which splits them between the standard and user files.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.executive;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;


namespace com.renvonix.tutorial.client {
    /// <summary>
    /// This class represents the local configuration file that describes which 
    /// tutorials are available on the local machine.
    /// </summary>
    public class TutorialConfiguration : XMLSerializable {
        /// <summary>
        /// Kept as text. It stays 1 unless the file names a non-blank version, and getSchemaVersion
        /// throws if it is not a number.
        /// </summary>
        private string schemaVersion;
        private bool isStandard;
        public virtual int getSchemaVersion() {
            return java.lang.Integer.parseInt(schemaVersion);
        } //getSchemaVersion

        public TutorialConfiguration(bool isStandard) : base() {
            schemaVersion = @"1";
            this.isStandard = isStandard;
        } //TutorialConfiguration
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void deserialize() {
            HashMap tutorials = TutorialContext.getSingleton().getAllTutorials();
            moveToRoot(@"TutorialConfiguration");
            String version = getAttribute(@"schemaVersion");
            if (version == null || StringImpl.length(StringImpl.trim(version)) <= 0) {
                ApplicationContext.log(@"Tutorial configuration file did not specify a ""schemaVersion"".");
            }
            else {
                schemaVersion = version;
            }
            if (iterateChildren(@"AvailableTutorials")) {
                while (moveToNextChild()) {
                    if (iterateChildren(@"Tutorial")) {
                        while (moveToNextChild()) {
                            String uniqueID = getAttribute(@"uniqueID");
                            // A missing or non-numeric downloadedVersion throws out of
                            // deserialize, leaving later entries unread.
                            int downloadedVersion = java.lang.Integer.parseInt(getAttribute(@"downloadedVersion"));
                            Tutorial t = (Tutorial)tutorials.get(uniqueID);
                            if (t != null) {
                                t.setDownloadedVersionNumber(downloadedVersion);
                                if (ApplicationContext.getSingleton().getLogLevel() >= 3) {
                                    t.dump();
                                }
                            }
                            // Steps back out of the Tutorial element so the next moveToNextChild
                            // moves to its sibling; every child loop here pairs the two calls.
                            moveToParent();
                        }
                    }
                    moveToParent();
                }
            }
        } //deserialize
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void serialize() {
            // Writes the context's current schema version, which initialize took from the user
            // file, not this instance's field.
            startCollection(@"TutorialConfiguration", new Attribute[] { new Attribute(@"schemaVersion", (new java.lang.Integer(TutorialContext.getSingleton().getCurrentConfigSchemaVersion())).ToString()) });
            startCollection(@"AvailableTutorials");
            writeTutorialTags();
            endCollection();
            endCollection();
        } //serialize
        
        private void writeTutorialTags() {
            HashMap tutorials = TutorialContext.getSingleton().getAllTutorials();
            for (java.util.Enumeration e = tutorials.elements(); e.hasMoreElements(); ) {
                Tutorial t = (Tutorial)e.nextElement();
                if (t.isAvailable()) {
                    // Example: the standard instance writes a downloaded standard tutorial and
                    // skips a downloaded user one, and the user instance does the reverse.
                    // Tutorials that are not downloaded go to neither file.
                    if (isStandard && t.isStandard() || !isStandard && !t.isStandard()) {
                        addTerminatedTag(@"Tutorial", new Attribute[] { new Attribute(@"uniqueID", t.getUniqueID()), new Attribute(@"downloadedVersion", (new java.lang.Integer(t.getDownloadedVersionNumber())).ToString()) });
                    }
                }
            }
        } //writeTutorialTags
        
        public override object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //MemberwiseClone
        
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        } //ToString
    }

}
