/*
 * Base class for thumbnails of one version in an item's history. It records the version number,
 * timestamp, user, comment and two byte sizes given at construction. Its reference is attached
 * later through setRepositoryReference, which pairs the given reference with this version number.
 * buildNameComponent adds a version marker after the parent's name. Custom deserialization
 * rebuilds the user object from a stored user ID string when only that string was present.
 */
using System;
using java.io;
using com.renvonix.admin;
using com.ms.vjsharp.cor;

namespace com.renvonix.repository
{

    public abstract class HistoryThumbnail : com.renvonix.repository.Thumbnail
    {
        private const long serialVersionUID = 2884761123547958433L;
        private com.renvonix.repository.RepositoryVersionReference versionReference;
        private int versionID;
        private java.util.Date timestamp;
        /// <summary>
        /// Set only by deserialization; readObject turns it into a BoundUser and then clears it.
        /// </summary>
        private System.String userID;
        private string comment;
        private com.renvonix.admin.BoundUser user;
        private Int64 totalSizeInBytes;
        private Int64 transferSizeInBytes;

        public HistoryThumbnail(int versionID, java.util.Date timestamp, com.renvonix.admin.BoundUser user, System.String comment, System.Int64 totalSizeInBytes, System.Int64 transferSizeInBytes)
        {

            this.versionID = versionID;
            this.timestamp = timestamp;
            this.user = user;
            this.comment = comment;
            this.totalSizeInBytes = totalSizeInBytes;
            this.transferSizeInBytes = transferSizeInBytes;
        }

        public virtual System.String getComment()
        {

            return comment;
        }

        public virtual com.renvonix.repository.RepositoryVersionReference getRepositoryReference()
        {

            // Null until setRepositoryReference has been called.
            return versionReference;
        }

        public virtual java.util.Date getTimestamp()
        {

            return timestamp;
        }

        public virtual System.Int64 getTotalSizeInBytes()
        {

            System.Int64 l = totalSizeInBytes;
            return l;
        }

        public virtual System.Int64 getTransferSizeInBytes()
        {

            System.Int64 l = transferSizeInBytes;
            return l;
        }

        public virtual com.renvonix.admin.BoundUser getUser()
        {

            return user;
        }

        public virtual System.Int32 getVersionID()
        {

            System.Int32 num = versionID;
            return num;
        }

        public virtual void setRepositoryReference(com.renvonix.repository.RepositoryReference repoReference)
        {

            // Each call builds a new version reference from the given reference and this
            // versionID, replacing any earlier one.
            versionReference = new RepositoryVersionReference(repoReference, versionID);
        }

        [JavaFlags(/*FLAG#PROTECTED*/ 4)]
        public override void buildNameComponent(java.lang.StringBuffer nameBuffer)
        {

            // The parent's component comes first, then "?" and the version number. With a parent
            // writing X and versionID 3, the result is X?3; with no parent, only ?3 is written.
            if (getParent() != null)
            {

                getParent().buildNameComponent(nameBuffer);
            }
            nameBuffer.append(new java.lang.StringBuffer().append("?").append(versionID).ToString());
        }

        public override void dump()
        {
            java.lang.StringBuffer stringBuffer0_ = new java.lang.StringBuffer();
            java.lang.StringBuffer stringBuffer1_ = stringBuffer0_.append("HistoryThumbnail:versionID=");
            int int8_ = versionID;
            java.lang.StringBuffer stringBuffer2_ = stringBuffer1_.append(int8_);
            java.lang.StringBuffer stringBuffer3_ = stringBuffer2_.append(",timestamp=");
            java.util.Date date4_ = timestamp;
            java.lang.StringBuffer stringBuffer5_ = stringBuffer3_.append(date4_);
            java.lang.StringBuffer stringBuffer6_ = stringBuffer5_.append(",user=");
            com.renvonix.admin.BoundUser boundUser7_ = user;
            java.lang.StringBuffer stringBuffer8_ = stringBuffer6_.append(boundUser7_);
            java.lang.StringBuffer stringBuffer9_ = stringBuffer8_.append(",comment=");
            String string10_ = comment;
            java.lang.StringBuffer stringBuffer11_ = stringBuffer9_.append(string10_);
            java.lang.System.@out.println(stringBuffer11_.ToString());
        }

        [JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
        private void readObject(java.io.ObjectInputStream stream)
        {
            // Default reading must run first, so that userID and user hold the stream's values
            // before they are checked.
            stream.defaultReadObject();
            try
            {

                // A user is built from userID only when the stream carried an ID but no user, and
                // userID is then cleared so the conversion is not repeated. Any exception is
                // ignored, leaving user null and userID as read.
                if (userID != null && user == null)
                {

                    user = new com.renvonix.admin.BoundUser(userID);
                    userID = null;
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
