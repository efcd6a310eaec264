/*
 * Represents a collection as a type number plus a slash-separated path with no leading or trailing
 * separator, such as "r/a/b". A path without any separator is a root. Parent, child, renamed and
 * ancestor references are built by slicing that path at its first or last separator and passing
 * the result back through the normalising constructor. Two methods, replaceCollectionPath and
 * setParentCollectionReference, rewrite the path in place. Because Equals and GetHashCode both
 * depend on the path, a reference must not be changed while it is a key in a hashed collection.
 */
using System;

namespace com.renvonix.repository.store {

    public sealed class StoreCollectionReference : StoreObjectReference {

        public const string PATH_SEPARATOR = "/";

        /// <summary>
        /// Compared in Equals and added in GetHashCode; parent, child and renamed references
        /// inherit it unchanged.
        /// </summary>
        private readonly int collectionType;
        /// <summary>
        /// Not readonly, because replaceCollectionPath and setParentCollectionReference rewrite it
        /// after construction.
        /// </summary>
        private string collectionPath;

        /// <summary>
        /// Strips off the trailing '/' in the collectionPath
        /// </summary>

        public StoreCollectionReference(int collectionType, String collectionPath) {

            // Removes at most one separator from each end, so "//a//" becomes "/a/". An input of
            // just "/" becomes the empty string, which isRootReference treats as a root. A null
            // path fails on the first EndsWith call.
            String path = collectionPath;

            if (path.EndsWith(PATH_SEPARATOR)) {
                path = path.Substring(0, (collectionPath).Length - 1);
            }

            if (path.StartsWith(PATH_SEPARATOR)) {
                path = path.Substring((PATH_SEPARATOR).Length);
            }

            this.collectionPath = path;
            this.collectionType = collectionType;
        }

        /// <summary>
        /// Joins the parent path, a separator and the name, then normalises the result: parent
        /// "r/a" with name "b/" gives "r/a/b/", then "r/a/b".
        /// </summary>
        public StoreCollectionReference(StoreCollectionReference parentReference, String name)
            : this(parentReference.collectionType, parentReference.collectionPath + PATH_SEPARATOR + name) {}

        /// <summary>
        /// Copies both fields as they are, without normalising, so later in-place rewrites of the
        /// source do not reach the copy.
        /// </summary>
        public StoreCollectionReference(StoreCollectionReference collectionReference) {

            this.collectionType = collectionReference.collectionType;
            this.collectionPath = collectionReference.collectionPath;
        }

        public override bool Equals(Object that) {

            bool ret;

            // Paths are compared with String.Equals, which is ordinal and case-sensitive, so "R/a"
            // and "r/a" differ.
            if (that is StoreCollectionReference) {

                StoreCollectionReference thatObject = (StoreCollectionReference) that;

                ret = thatObject.collectionType == this.collectionType
                            && thatObject.collectionPath.Equals(this.collectionPath);

            } else {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns the ancestor of this reference that sits one level below collectionRef, or null
        /// when this path does not lie below collectionRef's path. For example, with
        /// this at "r/a/b/c" and collectionRef at "r/a", the result is "r/a/b".
        /// </summary>
        public StoreCollectionReference getChildCollectionOf(StoreCollectionReference collectionRef) {

            // The type of collectionRef is not compared, and the result keeps this reference's
            // type.
            StoreCollectionReference ret;

            // This is a prefix test on the given path followed by a separator.
            if (!this.collectionPath.StartsWith(collectionRef.collectionPath + PATH_SEPARATOR, StringComparison.Ordinal)) {
                ret = null;

            } else if (this.collectionPath.Equals(collectionRef.collectionPath)) {

                ret = null;

            } else {

                // The search starts just past the prefix and its separator. With this at "r/a/b"
                // and collectionRef at "r/a", it starts at index 4 and finds no separator, so the
                // method returns this same instance rather than a copy.
                int sepIndex = this.collectionPath.IndexOf(
                        PATH_SEPARATOR,
                        collectionRef.collectionPath.Length + PATH_SEPARATOR.Length
                        );

                if (sepIndex == -1) {
                    // this is a direct child of the given collection ref
                    ret = this;

                } else {
                    String localPath = this.collectionPath.Substring(0, sepIndex);
                    ret = new StoreCollectionReference(this.collectionType, localPath);
                }
            }

            return ret;
        }

        public String getCollectionName() {

            // For a root, LastIndexOf gives -1, so the start index is 0 and the whole path is
            // returned. For "r/a/b" the result is "b".
            return this.collectionPath.Substring(this.collectionPath.LastIndexOf(PATH_SEPARATOR) + PATH_SEPARATOR.Length);
        }

        public String getCollectionPath() {

            return this.collectionPath;
        }

        public int getCollectionType() {

            return this.collectionType;
        }

        public String getFolderPath() {

            // Returns the path minus its first segment, so "r/a/b" gives "a/b". A root, or a path
            // whose first character is a separator, yields "/".
            int index = this.collectionPath.IndexOf(PATH_SEPARATOR); // first folder separator

            String ret;

            if (index > 0) {
                ret = this.collectionPath.Substring(index + 1);
            } else {
                ret = PATH_SEPARATOR;
            }
            return ret;
        }

        public StoreCollectionReference getParentReference() {

            if (isRootReference()) {
                throw new StoreException("StoreCollectionReference.getParentReference () failed: " + this + " is root collection", false);
            }

            // For "r/a/b" the last separator is at index 3, so the parent is "r/a". The root check
            // above ensures the index is not -1.
            int index = this.collectionPath.LastIndexOf(PATH_SEPARATOR);
            String parentPath = this.collectionPath.Substring(0, index);

            return new StoreCollectionReference(this.collectionType, parentPath);
        }

        public override int GetHashCode() {

            // Uses the same two fields as Equals, so equal references always hash alike.
            return this.collectionPath.GetHashCode() + this.collectionType;
        }

        public bool isRootReference() {

            // The empty path also counts as a root.
            return this.collectionPath.IndexOf(PATH_SEPARATOR) == -1 ? true : false;
        }

        public override String ToString() {

            return this.collectionPath.ToString();
        }

        /// <summary>
        /// Leaves this reference unchanged and returns a new one. One separator is trimmed from
        /// each end of the new name, which then replaces the last segment: "r/a/b" renamed to "c/"
        /// gives "r/a/c". On a root the index is -1, so the new name becomes the whole path.
        /// </summary>
        public StoreCollectionReference rename(String newCollectionName) {

            String localNewCollectionName = newCollectionName;

            if (localNewCollectionName.EndsWith(PATH_SEPARATOR)) {

                localNewCollectionName =
                    localNewCollectionName.Substring(0, newCollectionName.Length - PATH_SEPARATOR.Length);
            }

            if (localNewCollectionName.StartsWith(PATH_SEPARATOR)) {
                localNewCollectionName = localNewCollectionName.Substring(PATH_SEPARATOR.Length);
            }

            int index = this.collectionPath.LastIndexOf(PATH_SEPARATOR);

            String newPath =
                this.collectionPath.Substring(0, index + PATH_SEPARATOR.Length) + localNewCollectionName;

            return new StoreCollectionReference(this.collectionType, newPath);
        }

        public void replaceCollectionPath(StoreCollectionReference existingRef, StoreCollectionReference newRef) {

            // the new path should just be a replacement of the old cc.

            String existing = existingRef.collectionPath;
            String @new = newRef.collectionPath;

            // Matches the first occurrence anywhere in the path, not only at its start. For
            // "r/a/b/c" with existing "r/a" and new "r/x", the path becomes "r/x/b/c". The result
            // is not normalised again.
            int index = this.collectionPath.IndexOf(existing);

            if (index == -1) {
                throw new StoreException("Path: " + existing + "\ncould not be found in: " + this.collectionPath, false);
            }

            this.collectionPath =
                this.collectionPath.Substring(0, index) + @new + this.collectionPath.Substring(index + existing.Length);
        }

        public void setParentCollectionReference(StoreCollectionReference parentCollectionRef) {

            if (isRootReference()) {
                throw new StoreException("StoreCollectionReference.setParentCollectionReference () failed: " + this.ToString() + " is root collection", false);
            }

            int index = this.collectionPath.LastIndexOf(PATH_SEPARATOR);
            // Keeps the last segment together with its leading separator and puts the parent's
            // path in front: "r/a/b" under parent "s/t" becomes "s/t/b". The parent's type is
            // ignored.
            this.collectionPath = parentCollectionRef.collectionPath + this.collectionPath.Substring(index);
        }
    }
}
