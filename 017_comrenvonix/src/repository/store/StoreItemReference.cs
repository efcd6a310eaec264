/*
 * Identifies a stored item either by GUID or by location: a collection reference, a name and a
 * type number. Either part may be null, and Equals chooses how to compare from the parts both
 * sides carry, which is why GetHashCode is constant. Only the collection reference can change
 * after construction.
 */
using System;
using com.renvonix.utils;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.repository.store {

    public sealed class StoreItemReference : StoreObjectReference {

        private readonly Guid itemGuid;
        private StoreCollectionReference collectionReference;
        private readonly String itemName;
        private readonly int itemType;

        public StoreItemReference(Guid itemGuid, StoreCollectionReference collectionReference, String itemName, int itemType) {

            this.itemGuid = itemGuid;
            this.collectionReference = collectionReference;
            this.itemName = itemName;
            this.itemType = itemType;
        }

        /// <summary>
        /// A GUID-only reference has no collection or name, and its type is 0. It prints in the
        /// GUID form of ToString.
        /// </summary>
        public StoreItemReference(Guid itemGuid)
            : this(itemGuid, null, null, 0) {}

        /// <summary>
        /// A path-only reference has a null GUID, so it can equal another reference only by
        /// collection, name and type.
        /// </summary>
        public StoreItemReference(StoreCollectionReference collectionReference, String itemName, int itemType)
            : this(null, collectionReference, itemName, itemType) {}

        public StoreItemReference(StoreItemReference storeItemRef) {

            this.itemType = storeItemRef.itemType;
            this.itemName = storeItemRef.itemName;
            this.itemGuid = storeItemRef.itemGuid;
            // The collection reference is deep-copied, so later in-place path rewrites on the
            // source do not reach this copy.
            this.collectionReference = (storeItemRef.collectionReference == null)
                ? null
                : new StoreCollectionReference(storeItemRef.collectionReference);
        }

        public void validatexxx() {

            // The reference is valid if it has a GUID, or, without one, if both its collection and
            // name are set.
            if (this.itemGuid == null) {
                if (this.collectionReference == null || this.itemName == null) {
                    throw new StoreException("invalid itemReference : " + this, false);
                }
            }
        }

        public override bool Equals(Object that) {

            bool ret;

            if (that is StoreItemReference) {

                StoreItemReference objectReference = (StoreItemReference)that;

                // GUIDs decide when both sides have one, even if the paths differ. Otherwise the
                // paths decide, so two references with different GUIDs can each equal the same
                // path-only reference. A GUID-only reference is never equal to a path-only one.
                if ((this.itemGuid != null) && (objectReference.itemGuid != null)) {
                    ret = this.itemGuid.Equals(objectReference.itemGuid);

                } else if ((this.collectionReference != null) && (objectReference.collectionReference != null)) {

                    ret = this.collectionReference.Equals(objectReference.collectionReference) &&
                                this.itemName.Equals(objectReference.itemName) &&
                                    this.itemType == objectReference.itemType;

                } else {
                    ret = false;
                }
            } else {
                ret = false;
            }

            return ret;
        }

        public StoreCollectionReference getCollectionReference() {

            return this.collectionReference;
        }

        public Guid getGuid() {

            return this.itemGuid;
        }

        public int getItemType() {

            return this.itemType;
        }

        public String getName() {

            return this.itemName;
        }

        public override int GetHashCode() {

            // Equals may match by GUID or by path, and a GUID-only reference carries no path or
            // type, so only a constant value agrees with Equals in every case.
            return 0;
        }

        public override String ToString() {

            String ret;

            if (this.collectionReference != null) {

                // Path form: collection "r/a", name "doc" and type 3 give "r/a//doc[3]".
                ret = this.collectionReference + "//" + this.itemName + "[" + this.itemType + "]";

            } else {
                ret = "StoreItemReference guid: " + this.itemGuid;
            }
            return ret;
        }

        public StoreItemReference rename(String newName) {

            // Returns a new reference that shares the same collection reference object; this one
            // is unchanged.
            StoreItemReference ret = new StoreItemReference(this.itemGuid, this.collectionReference, newName, this.itemType);

            return ret;
        }

        public void setStoreCollectionReference(StoreCollectionReference collectionRef) {

            // Replaced in place, which changes the result of path-based Equals comparisons from
            // then on.
            this.collectionReference = collectionRef;
        }
    }
}
