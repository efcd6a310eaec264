using System;

using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.repository {

    /// <summary> Track old version references to new version references.  NOTE: This does not properly track new
    /// document creation or opens.  This should only be called for saves (versions were added).  Can also
    /// be called as part of a backup/restore - MUST use same ItemIds.
    /// 
    /// Map is the key/value paring of objects but is serialized to a Profile.  This means that the Map is not
    /// serialized when the RepositoryVersionReferenceTracker object is serialized.
    /// 
    /// Keys will always be the OLD version references - any time a save or a backup restore is done, the references
    /// will point back to the object this method references
    /// 
    /// If no tracking occurred, the keys of the hashMap would be empty
    /// </summary>

    public sealed class RepositoryVersionReferenceTracker {
        private HashMap oldReferenceCurrentReferenceMap;
        private bool ignoreVersions;


        public RepositoryVersionReferenceTracker(bool ignoreVersions) {
            oldReferenceCurrentReferenceMap = new HashMap();
            this.ignoreVersions = ignoreVersions;
        }

        /// <summary>
        /// Reads the "constituents" sub-profile. A profile without it adds nothing.
        /// </summary>
        public void  addProfile(Profile profile) {
            RepositoryVersionReferenceTracker tracker = this;
            tracker.buildKnownReferenceCurrentReferenceMap((Profile) profile.getValue("constituents"));
        }

        /// <summary>
        /// Returns null when the old reference was never tracked. The key must compare equal to an
        /// old version reference.
        /// </summary>
        public RepositoryVersionReference getRelatedRVR(RepositoryVersionReference versionReference) {
            return (RepositoryVersionReference) oldReferenceCurrentReferenceMap.get(versionReference);
        }

        /// <summary>
        /// Matches the keys stored when ignoreVersions is true.
        /// </summary>
        public RepositoryVersionReference getRelatedRVR(RepositoryReference repoReference) {
            return (RepositoryVersionReference) oldReferenceCurrentReferenceMap.get(repoReference);
        }

        /// <summary>
        /// In the profile each key is the new reference and each value the old one. The map is
        /// inverted so that the old reference becomes the key.
        /// </summary>
        private void  buildKnownReferenceCurrentReferenceMap(Profile constituentProfile) {
            if (constituentProfile != null) {
                java.util.Enumeration iter = constituentProfile.getKeys();
                while (iter.hasMoreElements()) {
                    System.String tmpKey = (System.String) iter.nextElement();
                    Object tmpVal = constituentProfile.getValue(tmpKey);

                    // Values that are not strings, or are empty strings, are skipped, so they
                    // never produce a mapping.
                    if (tmpVal is System.String && ((System.String) tmpVal).Length > 0) {
                        RepositoryVersionReference oldVersionRef = RepositoryVersionReference.fromString((System.String) tmpVal);
                        RepositoryVersionReference newVersionRef = RepositoryVersionReference.fromString(tmpKey);

                        if (ignoreVersions)
                            // should only compare repository references
                            oldReferenceCurrentReferenceMap.put(oldVersionRef.getRepositoryItemReference(), newVersionRef);
                        else
                            oldReferenceCurrentReferenceMap.put(oldVersionRef, newVersionRef);
                    }
                }
            }
        }

        public void debugDump(System.String prefix) {
            if (prefix == null)
                prefix = "";

            Console.WriteLine(prefix + ApplicationContext.getShortClassNameAndHash(this));
            prefix = prefix + "   ";

            Console.WriteLine(prefix + " = oldReferenceCurrentReferenceMap.size () = " + oldReferenceCurrentReferenceMap.size());
            Console.WriteLine(prefix + " ---------------------------------------- ");

            // Collects map entries into sets so that each reference is dumped once, even when
            // several keys share a value.
            HashSet allNewRefs = new HashSet();
            HashSet allOldRefs = new HashSet();
            ForwardIterator itor = oldReferenceCurrentReferenceMap.start();
            while (itor.hasMoreElements()) {
                Pair p = (Pair)itor.get();
                Object newRef = p.first;
                Object oldRef = p.second;

                allNewRefs.add(oldRef);
                allOldRefs.add(newRef);

                Console.WriteLine(prefix + "new = " + ApplicationContext.getShortClassNameAndHash(newRef) + ", old = " + ApplicationContext.getShortClassNameAndHash(oldRef));
                itor.advance();
            }

            Console.WriteLine(prefix + "---------- OLD Repository References --------------");
            java.util.Enumeration refEnum = allNewRefs.elements();
            while (refEnum.hasMoreElements()) {
                Object tmpObj = refEnum.nextElement();
                if (tmpObj is RepositoryReference) {
                    RepositoryReference tmpKey = (RepositoryReference) tmpObj;
                    tmpKey.debugDump(prefix);
                }
                else Console.WriteLine(" !!!!!!!!!!!! ");
            }

            Console.WriteLine(prefix + "---------- NEW Repository References --------------");
            java.util.Enumeration enum2 = allOldRefs.elements();
            while (enum2.hasMoreElements()) {
                Object tmpObj = enum2.nextElement();
                if (tmpObj is RepositoryReference) {
                    RepositoryReference tmpKey = (RepositoryReference) tmpObj;
                    tmpKey.debugDump(prefix);
                }
                else Console.WriteLine(" !!!!!!!!!!!! ");
            }
        }
	}
}
