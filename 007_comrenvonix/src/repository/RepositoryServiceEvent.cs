/*
 * Carries one repository service notification as read-only fields: one of the four TYPE_ codes, a
 * thumbnail and an argument array, all set once by the constructor; the array is stored as given,
 * so its elements can still change.
 */
using System;
namespace com.renvonix.repository {
    [Serializable]
    public sealed class RepositoryServiceEvent {
        public const int TYPE_ADD_REPOSITORY = 0;
        public const int TYPE_REMOVE_REPOSITORY = 1;
        public const int TYPE_ITEM_UPDATE = 2;
        public const int TYPE_ADD_ITEM = 3;
        public readonly int type;
        public readonly DesignRepositoryThumbnail thumbnail;
        public readonly object[] arguments;
        public RepositoryServiceEvent(int type, DesignRepositoryThumbnail thumbnail, object[] arguments) { 
            this.type = type;
            this.thumbnail = thumbnail;
            this.arguments = arguments;
        }
    }
}
