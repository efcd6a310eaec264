/*
 * References a whole repository by GUID alone; equality, hash code and string form all come from
 * that GUID.
 */
using System;
using com.renvonix.utils;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.repository.store {

    public sealed class StoreRepositoryReference : StoreObjectReference {

        public readonly Guid repositoryGuid;

        public StoreRepositoryReference(Guid repositoryGuid) {
            // There is no null check. A reference built with a null GUID fails in GetHashCode and
            // ToString, and when it is the argument of another reference's Equals.
            this.repositoryGuid = repositoryGuid;
        }

        public override bool Equals(Object that) {

            bool ret;

            if (that is StoreRepositoryReference) {

                StoreRepositoryReference thatObject = (StoreRepositoryReference)that;
                ret = thatObject.repositoryGuid.Equals(this.repositoryGuid);

            } else {
                ret = false;
            }

            return ret;
        }

        public override int GetHashCode() {

            return this.repositoryGuid.GetHashCode();
        }

        public override String ToString() {

            return this.repositoryGuid.ToString();
        }
    }
}
