/*
 * Carries the export data for one folder item: pin state, pinned version number, note history,
 * guid and version history, all set by the constructor. A second guid, the copy guid, is created
 * the first time it is requested, unless one is supplied through setCopyGuid. Because it is an
 * ordinary serialized field, it travels with the object once set. getWorkspace reaches through to
 * the version history's workspace.
 */
using System;
using com.renvonix.utils;
using com.renvonix.os;
using com.ms.vjsharp.cor;

namespace com.renvonix.repository
{

    [Serializable]
    public class FolderItemExportData
    {
        private bool isPinned;
        private int pinnedVersionNumber;
        private com.renvonix.repository.NoteHistory noteHistory;
        private com.renvonix.repository.VersionHistoryExportData versionHistoryData;
        private com.renvonix.utils.Guid guid;
        private com.renvonix.utils.Guid copyGuid;

        public FolderItemExportData(bool isPinned, int pinnedVersionNumber, com.renvonix.repository.NoteHistory noteHistory, com.renvonix.utils.Guid guid, com.renvonix.repository.VersionHistoryExportData versionHistoryData)
            : base()
        {

            this.isPinned = isPinned;
            this.pinnedVersionNumber = pinnedVersionNumber;
            this.noteHistory = noteHistory;
            this.versionHistoryData = versionHistoryData;
            this.guid = guid;
        }

        public virtual com.renvonix.utils.Guid getCopyGuid()
        {

            com.renvonix.os.OSAdapter oSAdapter;
            com.renvonix.utils.Guid guid;
            // The first call asks the OS adapter singleton for a fresh guid and caches it, so
            // later calls return the same value. After setCopyGuid(null), the next call generates
            // a new one.
            if (copyGuid == null)
            {

                oSAdapter = com.renvonix.os.OSAdapter.getSingleton();
                guid = oSAdapter.createNewGuid();
                copyGuid = guid;
            }
            return copyGuid;
        }

        public virtual bool getIsPinned()
        {

            return isPinned;
        }

        public virtual com.renvonix.repository.NoteHistory getNoteHistory()
        {

            return noteHistory;
        }

        public virtual System.Int32 getPinnedVersionNumber()
        {

            return pinnedVersionNumber;
        }

        public virtual com.renvonix.utils.Guid getGuid()
        {

            return guid;
        }

        public virtual com.renvonix.repository.VersionHistoryExportData getVersionHistoryData()
        {

            return versionHistoryData;
        }

        public virtual com.renvonix.utils.ISerializedWorkspace getWorkspace()
        {

            // Needs a non-null versionHistoryData; a null one makes this line throw
            // NullReferenceException.
            com.renvonix.utils.ISerializedWorkspace serializedWorkspace = versionHistoryData.getWorkspace();
            return serializedWorkspace;
        }

        public virtual void setCopyGuid(com.renvonix.utils.Guid guid)
        {

            copyGuid = guid;
        }

        /// <java-throws>
        /// java.lang.CloneNotSupportedException
        /// </java-throws>
        public virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            System.Object @object = base.MemberwiseClone();
            return @object;
        }

        public override System.String ToString()
        {

            System.String result;
            result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return result;
        }
    }
}
