/*
 * Bundles transfer records as four separate lists of workspaces, user IDs, comments and
 * timestamps, each filled by its add method and drained from the front by its pop method. Nothing
 * ties the lists together, so the nth workspace matches the nth comment, user ID and timestamp
 * only if callers add and pop all four in the same order.
 */
using System;
using com.fenvovio.jgl;
namespace com.renvonix.repository {
    [Serializable]
    public class RepositoryTransferData {
        SList workspaceList;
        SList userIDList;
        SList commentList;
        SList timestampList;
        public RepositoryTransferData() {
            workspaceList = new SList();
            userIDList = new SList();
            commentList = new SList();
            timestampList = new SList();
        }
        public virtual void addComment(string comment) {
            commentList.add(comment);
        }
        public virtual void addTimestamp(java.util.Date timestamp) {
            timestampList.add(timestamp);
        }
        public virtual void addUserID(string userID) {
            userIDList.add(userID);
        }
        public virtual void addWorkspace(com.renvonix.utils.ISerializedWorkspace workspace) {
            workspaceList.add(workspace);
        }
        /// <summary>
        /// Counts workspaces only; the other lists may hold a different number of entries.
        /// </summary>
        public virtual int getCount() {
            return workspaceList.size();
        }
        public virtual string popComment() {
            return (string) (commentList.popFront());
        }
        public virtual java.util.Date popTimestamp() {
            return (java.util.Date) (timestampList.popFront());
        }
        public virtual string popUserID() {
            return (string) (userIDList.popFront());
        }
        public virtual com.renvonix.utils.ISerializedWorkspace popWorkspace() {
            return (com.renvonix.utils.ISerializedWorkspace) (workspaceList.popFront());
        }
    }
}
