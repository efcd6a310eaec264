/*
 * Groups the tutorials of one TutorialFolder element in the manifest under a name and unique ID.
 * The array it is given is kept as is and returned by both getTutorials and getChildTutorials,
 * which TutorialContext walks to find every tutorial. Equality ignores case in the unique ID, as
 * Tutorial's does.
 */
using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.tutorial.client {
    



    public class TutorialFolder {
        private string name;
        private string uniqueID;
        private Array tutorials;
        public TutorialFolder(string name, string uniqueID, Array tutorials) : base() {
            this.name = name;
            this.uniqueID = uniqueID;
            this.tutorials = tutorials;
        }
        public virtual void dump() {
            // Logs the folder, then every child tutorial's full dump.
            ApplicationContext.log(@"Tutorial folder """ + name + @"""");
            ApplicationContext.log(@"Tutorial folder uniqueID: " + uniqueID);
            for (java.util.Enumeration e = tutorials.elements(); e.hasMoreElements(); ) { {
                    ((Tutorial)(e.nextElement())).dump();
                }
            }
            ApplicationContext.log(@"*********************************************");
        } //dump
        
        public override bool Equals(object that) {
            if (that is TutorialFolder) {
                TutorialFolder tf = (TutorialFolder)that;
                return StringImpl.equalsIgnoreCase(tf.uniqueID, uniqueID);
            }
            else {
                return false;
            }
        } //equals
        
        public virtual string getName() {
            return name;
        } //getName
        
        public virtual int getTutorialCount() {
            // A folder built with a null array counts as empty.
            return tutorials != null ? tutorials.size() : 0;
        } //getTutorialCount
        
        public virtual Array getTutorials() {
            return tutorials;
        } //getTutorials
        
        /// <summary>
        /// Example: one tutorial not downloaded, one downloaded at 1 with manifest 2 and one
        /// current give newCount[0]=1, oudatedCount[0]=1 and true. Each out array needs at least
        /// one slot; a null tutorial array leaves both untouched and returns false.
        /// </summary>
        public virtual bool getStatistics(int[] oudatedCount, int[] newCount) {
            int oudated = 0;
            int _new = 0;
            if (tutorials != null) {
                for (java.util.Enumeration e = tutorials.elements(); e.hasMoreElements(); ) {
                    Tutorial t = (Tutorial)(e.nextElement());
                    // A not-downloaded tutorial counts only as new, never as outdated.
                    if (!t.isAvailable()) {
                        _new++;
                    }
                    else if (t.isOutdated()) {
                        oudated++;
                    }
                }
                oudatedCount[0] = oudated;
                newCount[0] = _new;
            }
            return oudated > 0 || _new > 0;
        } //getStatistics
        
        public virtual string getUniqueID() {
            return uniqueID;
        } //getUniqueID
        
        public virtual Array getChildTutorials() {
            return tutorials;
        } //getChildTutorials
        
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } //MemberwiseClone
        
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        } //ToString
    }

}
