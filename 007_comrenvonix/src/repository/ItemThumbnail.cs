/*
 * Holds the repository-side summary of one item: its name, lock owner and time, current version,
 * sizes, notes flag, reference and property profile, plus a history list of version and label
 * entries. addHistoryItem keeps that list ordered newest first, and getCurrentVersion,
 * getVersionForID and getEarliestVersionID read it back relying on that order. Custom
 * serialization writes each field under a named key and packs the profile separately as a
 * compressed byte array, so GetObjectData and the serialization constructor must agree on keys.
 * Full names come from the parent chain or, when detached, from a stored prepath.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using com.renvonix.admin;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.util;
using String = System.String;

namespace com.renvonix.repository
{
    /// <summary>
    /// Because the class implements ISerializable, only the keyed values written in GetObjectData
    /// are stored.
    /// </summary>
    [Serializable]
    public class ItemThumbnail : Thumbnail, ICloneable, ISerializable
    {
        public const long serialVersionUID = -5019462637508770153L;
        /// <summary>
        /// Keys shared by GetObjectData and the serialization constructor; renaming one stops
        /// previously written data from being read.
        /// </summary>
        private const string SERIALIZATION_ID_NAME = "Name";
        private const string SERIALIZATION_ID_BOUND_USER = "BoundUser";
        private const string SERIALIZATION_ID_LOCK_TIME_STAMP = "LockTimeStamp";
        private const string SERIALIZATION_ID_CURRENT_VERSION_ID = "CurrentVersionID";
        private const string SERIALIZATION_ID_HISTORY = "History";
        private const string SERIALIZATION_ID_HAS_NOTES = "HasNotes";
        private const string SERIALIZATION_ID_REPOSITORY_REFERENCE = "RepositoryReference";
        private const string SERIALIZATION_ID_TOTAL_SIZE_IN_BYTES = "TotalSizeInBytes";
        private const string SERIALIZATION_ID_TRANSFER_SIZE_IN_BYTES = "TransferSizeInBytes";
        private const string SERIALIZATION_ID_PROPERTIES = "Properties";
        private String name;
        private BoundUser lockUser;
        private Date lockTimestamp;
        private int currentVersionID;
        private SList history;
        private bool hasNotesFlag;
        private RepositoryReference repositoryReference;
        private long totalSizeInBytes;
        private long transferSizeInBytes;
        /// <summary>
        /// Skipped by default serialization; GetObjectData serializes the profile itself and stores
        /// it compressed under the Properties key.
        /// </summary>
        [NonSerialized]
        private Profile properties;

        /// <summary>
        /// With isReference set, name is parsed as a full reference that must hold an item name and
        /// no version (version ID 0), else a RepositoryException is thrown; the folder part becomes
        /// the prepath used by buildNameComponent and only the item name is kept. History always
        /// starts empty.
        /// </summary>
        public ItemThumbnail(String name, bool isReference, BoundUser lockUser, Date lockTimestamp, int currentVersionID, Profile properties, bool hasNotes, RepositoryReference repositoryReference, long totalSizeInBytes, long transferSizeInBytes)
        {
            if (isReference)
            {
                ReferenceParser referenceParser = new ReferenceParser(name);
                if (referenceParser.getItemName() == null || referenceParser.getVersionID() != 0)
                    throw new RepositoryException("ERR_REPO_NO_FOLDER_ITEM_NAME", true);
                setPrepath(referenceParser.getFolderReference());
                this.name = referenceParser.getItemName();
            }
            else
            {
                this.name = name;
            }
            this.lockUser = lockUser;
            this.lockTimestamp = lockTimestamp;
            this.currentVersionID = currentVersionID;
            this.properties = properties;
            this.hasNotesFlag = hasNotes;
            this.repositoryReference = repositoryReference;
            this.totalSizeInBytes = totalSizeInBytes;
            this.transferSizeInBytes = transferSizeInBytes;
        }

        public ItemThumbnail(String name, BoundUser lockUser, Date lockTimestamp, int currentVersionID, Profile properties, bool hasNotes, RepositoryReference repositoryReference, long totalSizeInBytes, long transferSizeInBytes)
            : this(name, false, lockUser, lockTimestamp, currentVersionID, properties, hasNotes, repositoryReference, totalSizeInBytes, transferSizeInBytes)
        {
        }

        /// <summary>
        /// Fields are fetched by key, so read order is free. The lock time is rebuilt from its
        /// millisecond count and the profile is decoded from the Properties entry; no prepath or
        /// parent is restored.
        /// </summary>
        public ItemThumbnail(SerializationInfo serializationInfo, StreamingContext context)
        {
            lockUser = (BoundUser)serializationInfo.GetValue(SERIALIZATION_ID_BOUND_USER, new BoundUser().GetType());
            currentVersionID = serializationInfo.GetInt32(SERIALIZATION_ID_CURRENT_VERSION_ID);
            hasNotesFlag = serializationInfo.GetBoolean(SERIALIZATION_ID_HAS_NOTES);
            history = (SList)serializationInfo.GetValue(SERIALIZATION_ID_HISTORY, new SList().GetType());
            long lockTimestampAsInt64 = serializationInfo.GetInt64(SERIALIZATION_ID_LOCK_TIME_STAMP);
            lockTimestamp = new Date();
            lockTimestamp.setTime(lockTimestampAsInt64);
            name = serializationInfo.GetString(SERIALIZATION_ID_NAME);
            repositoryReference = (RepositoryReference)serializationInfo.GetValue(SERIALIZATION_ID_REPOSITORY_REFERENCE, Type.GetType("com.renvonix.repository.RepositoryReference"));
            totalSizeInBytes = serializationInfo.GetInt64(SERIALIZATION_ID_TOTAL_SIZE_IN_BYTES);
            transferSizeInBytes = serializationInfo.GetInt64(SERIALIZATION_ID_TRANSFER_SIZE_IN_BYTES);
            CompressedByteArray byteArray = (CompressedByteArray)serializationInfo.GetValue(SERIALIZATION_ID_PROPERTIES, typeof(CompressedByteArray));
            // toByteArray yields signed bytes, which FileHelper.byteToUbyte turns into the byte
            // array MemoryStream takes.
            sbyte[] bytes = byteArray.toByteArray();
            MemoryStream memoryStream = new MemoryStream(FileHelper.byteToUbyte(bytes));
            BinaryFormatter binaryFormatter = null;
            binaryFormatter = new BinaryFormatter();
            properties = (Profile)binaryFormatter.Deserialize(memoryStream);
            memoryStream.Close();
        }

        /// <summary>
        /// lockTimestamp must be non-null here, since its millisecond value is taken with getTime.
        /// Prepath and parent are not written.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo serializationInfo, StreamingContext context)
        {
            serializationInfo.AddValue(SERIALIZATION_ID_BOUND_USER, lockUser);
            serializationInfo.AddValue(SERIALIZATION_ID_CURRENT_VERSION_ID, currentVersionID);
            serializationInfo.AddValue(SERIALIZATION_ID_HAS_NOTES, hasNotesFlag);
            serializationInfo.AddValue(SERIALIZATION_ID_HISTORY, history);
            serializationInfo.AddValue(SERIALIZATION_ID_LOCK_TIME_STAMP, lockTimestamp.getTime());
            serializationInfo.AddValue(SERIALIZATION_ID_NAME, name);
            serializationInfo.AddValue(SERIALIZATION_ID_REPOSITORY_REFERENCE, repositoryReference);
            serializationInfo.AddValue(SERIALIZATION_ID_TOTAL_SIZE_IN_BYTES, totalSizeInBytes);
            serializationInfo.AddValue(SERIALIZATION_ID_TRANSFER_SIZE_IN_BYTES, transferSizeInBytes);
            // Mirrors the read path: the profile goes to its own stream, becomes signed bytes and
            // is wrapped in a CompressedByteArray.
            MemoryStream memoryStream = new MemoryStream();
            BinaryFormatter binaryFormatter = null;
            binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(memoryStream, properties);
            sbyte[] bytes = FileHelper.ubyteToByte(memoryStream.ToArray());
            memoryStream.Close();
            CompressedByteArray profileByteArray = new CompressedByteArray(bytes);
            serializationInfo.AddValue(SERIALIZATION_ID_PROPERTIES, profileByteArray);
        }
        
        /// <summary>
        /// Attaches the entry to this item and keeps history in descending version order. The scan
        /// inserts before the first entry with a lower version ID; at an equal version a label goes
        /// before any non-label and before older labels, while a second non-label is refused.
        /// Otherwise the entry is appended. Example: versions 5, 3, 1 plus a new 4 stops at 3,
        /// giving 5, 4, 3, 1.
        /// </summary>
        public virtual void addHistoryItem(HistoryThumbnail historyItem)
        {
            historyItem.setParent(this);
            // A fresh list is empty, so the scan is skipped and the entry is appended.
            if (history == null)
            {
                history = new SList();
            }
            else
            {
                SListIterator enumeration = history.begin();
                while (!enumeration.Equals(history.end()))
                {
                    HistoryThumbnail thumbnail = (HistoryThumbnail)enumeration.get();
                    int earlierVersionID = thumbnail.getVersionID();
                    int newerVersionID = historyItem.getVersionID();
                    if (newerVersionID > earlierVersionID)
                    {
                        history.insert(enumeration, historyItem);
                        return;
                    }
                    if (newerVersionID == earlierVersionID)
                    {
                        if (historyItem is LabelThumbnail)
                        {
                            if (thumbnail is LabelThumbnail)
                            {
                                Date newerTimestamp = historyItem.getTimestamp();
                                Date earlierTimestamp = thumbnail.getTimestamp();
                                // A label with an equal or earlier timestamp moves past this one,
                                // so labels of one version stay newest first.
                                if (newerTimestamp.getTime() > earlierTimestamp.getTime())
                                {
                                    history.insert(enumeration, historyItem);
                                    return;
                                }
                            }
                            else
                            {
                                history.insert(enumeration, historyItem);
                                return;
                            }
                        }
                        else
                        {
                            // A second non-label entry for an existing version ID is refused; the
                            // error carries the version ID and the item name.
                            String s = "ERR_REPO_VERSION_ALREADY_EXISTS_FOR_ITEM";
                            int i = 2;
                            if (i < 0)
                                throw new java.lang.NegativeArraySizeException();
                            Object[] objAr = new Object[i];
                            objAr[0] = new java.lang.Integer(newerVersionID);
                            Object[] objAr1 = objAr;
                            objAr1[1] = getName();
                            throw new RepositoryException(s, objAr1);
                        }
                    }
                    enumeration.advance();
                }
            }
            history.add(historyItem);
        }

        /// <summary>
        /// Builds a new item from the same field values, sharing the referenced objects; history,
        /// parent and prepath are not carried over. Returns null if the constructor throws a
        /// RepositoryException.
        /// </summary>
        public new virtual object MemberwiseClone()
        {
            try
            {
                return new ItemThumbnail(name, lockUser, lockTimestamp, currentVersionID, properties, hasNotesFlag, repositoryReference, totalSizeInBytes, transferSizeInBytes);
            }
            catch (RepositoryException)
            {
            }
            return null;
        }

        public virtual VersionThumbnail getCurrentVersion()
        {
            return getVersionForID(currentVersionID);
        }

        public virtual int getCurrentVersionID()
        {
            return currentVersionID;
        }

        /// <summary>
        /// Newest-first ordering puts the lowest version ID last; the cast assumes that entry is a
        /// VersionThumbnail. Throws while the list has never been created.
        /// </summary>
        public virtual int getEarliestVersionID()
        {
            if (history == null)
                throw new RepositoryException("ERR_REPO_NO_HISTORY", true);
            VersionThumbnail baseThumbnail = (VersionThumbnail)history.back();
            return baseThumbnail.getVersionID();
        }

        public virtual com.renvonix.utils.Guid getGuid()
        {
            return repositoryReference.getGuid();
        }

        /// <summary>
        /// Derived from the profile on every call, so setProfile changes the reported type.
        /// </summary>
        public virtual int getItemType()
        {
            return RepositoryReference.determineItemType(properties);
        }

        /// <summary>
        /// Creates the list on first use, so callers never get null and their additions land in
        /// this item's history.
        /// </summary>
        public virtual Sequence getHistory()
        {
            if (history == null)
                history = new SList();
            return history;
        }

        public virtual BoundUser getLockUser()
        {
            return lockUser;
        }

        public virtual Date getLockTimestamp()
        {
            return lockTimestamp;
        }

        public virtual String getName()
        {
            return name;
        }

        public virtual String getExtendedName()
        {
            // Appends the numeric item type to the name with no separator: name report with type 3
            // gives report3.
            return new java.lang.StringBuffer().append(name).append(getItemType()).ToString();
        }

        public virtual Profile getProfile()
        {
            return properties;
        }

        public virtual RepositoryReference getRepositoryReference()
        {
            return repositoryReference;
        }

        public virtual long getTotalSizeInBytes()
        {
            return totalSizeInBytes;
        }

        public virtual long getTransferSizeInBytes()
        {
            return transferSizeInBytes;
        }

        /// <summary>
        /// Linear scan that skips labels and returns the first version entry with a matching ID, or
        /// null; it also creates an empty history if none exists.
        /// </summary>
        public virtual VersionThumbnail getVersionForID(int ID)
        {
            ForwardIterator enumerator = getHistory().start();
            while (!enumerator.atEnd())
            {
                Object element = enumerator.get();
                if (element is VersionThumbnail)
                {
                    VersionThumbnail vThumb = (VersionThumbnail)element;
                    if (ID == vThumb.getVersionID())
                    {
                        return vThumb;
                    }
                }
                enumerator.advance();
            }
            return null;
        }

        public virtual bool hasNotes()
        {
            return hasNotesFlag;
        }

        /// <summary>
        /// Identity is the Guid of the repository reference, so thumbnails differing in name or
        /// lock state are equal when their Guids match.
        /// </summary>
        public override bool Equals(Object that)
        {
            if (that is ItemThumbnail)
            {
                ItemThumbnail thatThumbnail = (ItemThumbnail)that;
                return getGuid().Equals(thatThumbnail.getGuid());
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Treats any parent as a FolderThumbnail and asks it to drop this item; does nothing when
        /// detached.
        /// </summary>
        public virtual void remove()
        {
            FolderThumbnail folder = (FolderThumbnail)getParent();
            if (folder != null)
                folder.removeItem(this);
        }

        public virtual void setHasNotes(bool value)
        {
            hasNotesFlag = value;
        }

        public virtual void setLockTimestamp(Date lockTimestamp)
        {
            this.lockTimestamp = lockTimestamp;
        }

        public virtual void setLockUser(BoundUser lockUser)
        {
            this.lockUser = lockUser;
        }

        /// <summary>
        /// Keeps the repository reference in step with the new name.
        /// </summary>
        public virtual void setName(String newName)
        {
            name = newName;
            repositoryReference.rename(newName);
        }

        public virtual void setProfile(Profile properties)
        {
            this.properties = properties;
        }

        /// <summary>
        /// The parent chain writes its part first; only a detached item falls back to the prepath
        /// from the reference constructor. The item name always comes last.
        /// </summary>
        public override void buildNameComponent(java.lang.StringBuffer nameBuffer)
        {
            if (getParent() != null)
            {
                getParent().buildNameComponent(nameBuffer);
            }
            else if (getPrepath() != null)
            {
                nameBuffer.append(getPrepath());
            }
            nameBuffer.append(name);
        }

        public override void dump()
        {
            // Prints the item fields, then each history entry in list order.
            java.lang.System.@out.println(new java.lang.StringBuffer().append("ItemThumbnail:name=").append(name).append(",lockUser=").append(lockUser).append(",lockTimestamp=").append(lockTimestamp).ToString());
            if (history != null)
            {
                SListIterator enumeration = history.begin();
                while (!enumeration.Equals(history.end()))
                {
                    ((HistoryThumbnail)enumeration.get()).dump();
                    enumeration.advance();
                }
            }
        }

        /// <summary>
        /// Delegates to the MemberwiseClone above, so the copy has no history and may be null.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return MemberwiseClone();
        }
    }
}
