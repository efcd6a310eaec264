/*
 * Holds one stored item: its reference, its properties (kept by StoreObject), a sequence of
 * StoreVersion objects and the number of the active version. Version lookups scan the sequence
 * linearly and return the first match or null. addVersion, replaceVersion, rename and
 * setStoreCollectionReference change only this object in memory; persisting the change is left to
 * the caller.
 */
using System;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.repository.store {

    public sealed class StoreItem : StoreObject {

        /// <summary>
        /// Never checked against the versions sequence, so it may name a version that is not
        /// present.
        /// </summary>
        private int activeVersionNumber;
        private StoreItemReference itemReference;
        private Sequence versions;

        public StoreItem(StoreItemReference itemReference, int activeVersionNumber, Sequence itemProperties, Sequence versions) : base(itemProperties) {

            this.itemReference = itemReference;
            this.activeVersionNumber = activeVersionNumber;
            // A null argument becomes an empty Array, so the lookup loops never see null. A
            // non-null sequence is stored as given, not copied.
            this.versions = (versions == null) ? new Array() : versions;
        }

        public override bool Equals(Object that) {

            bool ret;

            if (that is StoreItem) {

                StoreItem thatStoreItem = (StoreItem)that;
                ret = thatStoreItem.itemReference.Equals(this.itemReference);

            } else {
                ret = false;
            }

            return ret;
        }

        public int getActiveVersionNumber() {

            return this.activeVersionNumber;
        }

        public StoreItemReference getItemReference() {

            return this.itemReference;
        }

        public override StoreObjectReference getObjectReference() {
            StoreObjectReference @ref = this.getItemReference();

            return @ref;
        }

        public StoreVersion getVersion(int versionNumber) {

            ForwardIterator iterator = this.versions.start();

            while (!iterator.atEnd()) {

                StoreVersion version = (StoreVersion)iterator.nextElement();

                // Returns the first version with this number. addVersion does not check for
                // duplicates, so a later version with the same number is never found here.
                if (version.getVersionReference().getVersionNumber() == versionNumber) {

                    return version;
                }
            }

            return null;
        }

        public StoreVersion getVersion(StoreVersionReference versionReference) {

            ForwardIterator iterator = this.versions.start();

            while (!iterator.atEnd()) {

                StoreVersion version = (StoreVersion)iterator.nextElement();

                if (version.getVersionReference().Equals(versionReference)) {

                    return version;
                }
            }

            return null;
        }

        public Sequence getVersions() {

            // Returns the live sequence rather than a copy, unlike getProperties, so changes made
            // by callers affect this item.
            return this.versions;
        }

        public override int GetHashCode() {

            // Delegates to StoreItemReference.GetHashCode, which returns 0 for every reference, so
            // all items share one hash value.
            return this.itemReference.GetHashCode();
        }

        public override string ToString() {

            return this.itemReference.ToString();
        }

        /**
         * Just add the version to the local collection. This does not
         * call store.updateItem(item) automatically.
         */

        public void addVersion(StoreVersion version) {
            this.versions.add(version);
        }

        /**
         * Renames this item.<p>
         *
         * WARNING: modifies the local object, but does not trigger a Store.updateItem (itemRef)
         *
         * @param newName new name of this item.
         *
         * @return the new reference of this item.
         */

        public StoreItemReference rename(String newName) {

            // The new reference keeps the GUID, collection reference and type and only swaps the
            // name. A reference obtained earlier from getItemReference still holds the old name.
            this.itemReference = this.itemReference.rename(newName);

            return this.itemReference;
        }

        public void replaceVersion(StoreVersion version) {

            StoreVersion existingVersion =
                this.findVersion(version.getVersionReference().getVersionNumber());

            if (existingVersion != null) {
                // Removing and then re-adding moves the replacement to the end of the sequence. A
                // version number not yet present is simply appended.
                this.versions.remove(existingVersion);
            }

            this.versions.add(version);
        }

        public void setActiveVersionNumber(int activeVersionNumber) {

            this.activeVersionNumber = activeVersionNumber;
        }

        public void setStoreCollectionReference(StoreCollectionReference collectionRef) {

            // Changes the current reference object in place, so any caller still holding it from
            // getItemReference sees the new collection too.
            this.itemReference.setStoreCollectionReference(collectionRef);
        }

        private StoreVersion findVersion(int versionNumber) {

            ForwardIterator iterator = this.versions.start();

            while (!iterator.atEnd()) {

                StoreVersion version = (StoreVersion)iterator.nextElement();

                if (version.getVersionReference().getVersionNumber() == versionNumber) {
                    return version;
                }
            }

            return null;
        }
    }
}
