/*
 * Holds one version of an item: its version reference, a java.io.File for the version's blob, and
 * properties kept by StoreObject. Equality and hash code depend only on the version reference, so
 * versions with the same reference but different files or properties compare equal. StoreItem's
 * lookups likewise find versions by reference or by version number.
 */
using System;
using java.io;
using com.fenvovio.jgl;

namespace com.renvonix.repository.store {

    public sealed class StoreVersion : StoreObject {

        private readonly StoreVersionReference versionReference;
        private readonly java.io.File blobFile;

        public StoreVersion(StoreVersionReference versionReference, File blobFile, Sequence versionProperties) : base(versionProperties) {

            this.versionReference = versionReference;
            // The file is stored as given, with no null or existence check.
            this.blobFile = blobFile;
        }

        public override bool Equals(Object that) {

            bool ret;

            if (that is StoreVersion) {
                StoreVersion thatObject = (StoreVersion) that;
                ret = thatObject.versionReference.Equals(this.versionReference);

            } else {
                ret = false;
            }

            return ret;
        }

        public File getFile() {

            return this.blobFile;
        }

        public override StoreObjectReference getObjectReference() {
            StoreVersionReference @ref = this.getVersionReference();

            return @ref;
        }

        public StoreVersionReference getVersionReference() {

            return this.versionReference;
        }

        public override int GetHashCode() {

            return this.versionReference.GetHashCode();
        }

        public override String ToString() {

             return this.versionReference.ToString();
        }
    }
}
