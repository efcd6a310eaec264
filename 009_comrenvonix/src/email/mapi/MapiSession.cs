/*
 * Opens a MAPI session in the constructor, sends mail through it and closes it with dispose; a
 * sessionHandle of 0 means no open session. sendEmail builds the native message in global memory:
 * a recipient block filled by resolveAndCopyRecipients, a file descriptor block, and a message
 * record pointing at both. It then passes that record to MAPISendMail. The resolved name buffers
 * collected in resolvedBuffers are freed with the three blocks in a finally clause, whether the
 * send succeeds or throws.
 */
using System;
using com.ms.dll;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.email.mapi
{
    public class MapiSession {
        [JavaThrownExceptions("1;com/renvonix/email/mapi/MapiException;")]
        public MapiSession()
            : this(true) {
        }
        /// <summary>
        /// Logs on with no profile name or password and stores the returned handle; a failed logon
        /// throws MapiException, so the constructor never returns an object without a handle.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/email/mapi/MapiException;")]
        public MapiSession(bool okToShowUI) {
            this.okToShowUI = okToShowUI;
            int[] handleOut;
            int logonResult;
            int retryResult;
            int i = 1;
            if (i >= 0){
            }
            else {
                throw new java.lang.NegativeArraySizeException();
            }
            handleOut = new int[i];
            // The first attempt uses flags 0. Only if it fails is logon retried with flag 1, so an
            // existing session is tried before the client may show UI. The retry runs only when
            // okToShowUI is set.
            logonResult = Mapi.MAPILogon(0, null, null, 0, 0, handleOut);
            if (logonResult != 0)
            {
                retryResult = okToShowUI ? Mapi.MAPILogon(0, null, null, 1, 0, handleOut) : logonResult;
                if (retryResult != 0)
                {
                    // Carries the first attempt's code, not the retry's, even when the retry ran.
                    throw new MapiException(logonResult);
                }
            }
            sessionHandle = handleOut[0];
        }
        [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            // A shallow copy shares the session handle with the original.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
        /// <summary>
        /// Logs off only while a session is open and zeroes the handle only after MAPILogoff
        /// succeeds, so a second call does nothing and a failed logoff can be tried again.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/email/mapi/MapiException;")]
        public virtual void dispose() {
            if (sessionHandle != 0)
            {
                int i = Mapi.MAPILogoff(sessionHandle, 0, 0, 0);
                if (i != 0)
                {
                    throw new MapiException(i);
                }
                sessionHandle = 0;
            }
        }
        [JavaThrownExceptions("1;com/renvonix/email/mapi/MapiException;")]
        public virtual void sendEmail(Email email) {
            sendEmail(email, null);
        }
        /// <summary>
        /// The recipient, file and message blocks each start at 0, so the finally clause frees only
        /// what was actually allocated.
        /// </summary>
        [JavaThrownExceptions("1;com/renvonix/email/mapi/MapiException;")]
        public virtual void sendEmail(Email email, com.ms.wfc.ui.Control parent) {
            int pRecips = 0;
            int pFiles = 0;
            int pMessage = 0;
            try
            {
                int recipientCount = email.getTotalRecipientCount();
                int result = 0;
                if (recipientCount > 0)
                {
                    int recipSize = DllLib.sizeOf(java.lang.Class.FromType(typeof(MapiRecipDesc)));
                    pRecips = DllLib.allocHGlobal(recipSize * recipientCount);
                    int processed = 0;
                    // The three lists fill one block in order, and each call returns how many
                    // entries it wrote, which sets the next list's starting slot; with two
                    // to-recipients and one copy recipient, the copy entry lands at pRecips plus 2
                    // times recipSize.
                    processed += resolveAndCopyRecipients(pRecips, processed, email.recipients(), 1);
                    processed += resolveAndCopyRecipients(pRecips, processed, email.copyRecipients(), 2);
                    processed += resolveAndCopyRecipients(pRecips, processed, email.blindCopyRecipients(), 3);
                }
                int fileCount = 0;
                Attachment[] attachments = email.getAttachments();
                if (attachments != null)
                {
                    fileCount = attachments.Length;
                    if (fileCount > 0)
                    {
                        int fileDescSize = DllLib.sizeOf(java.lang.Class.FromType(typeof(MapiFileDesc)));
                        pFiles = DllLib.allocHGlobal(fileDescSize * fileCount);
                        // Each file descriptor is mapped over its slot, filled, and written back
                        // to that slot by propagateStructFields.
                        for (int index = 0; index < fileCount; index++)
                        {
                            int pFileDesc = pFiles + index * fileDescSize;
                            MapiFileDesc mapifiledesc = (MapiFileDesc)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(MapiFileDesc)), pFileDesc);
                            if (mapifiledesc == null)
                            {
                                return;
                            }
                            mapifiledesc.ulReserved = 0;
                            mapifiledesc.flFlags = 0;
                            // Every attachment gets the same fixed reserved, flag, position and
                            // type values; only the absolute path and the display name vary.
                            mapifiledesc.nPosition = -1;
                            mapifiledesc.lpszPathName = attachments[index].getFile().getAbsolutePath();
                            mapifiledesc.lpszFileName = attachments[index].getName();
                            mapifiledesc.lpFileType = 0;
                            DllLib.propagateStructFields(mapifiledesc, false);
                        }
                    }
                }
                pMessage = DllLib.allocHGlobal(DllLib.sizeOf(java.lang.Class.FromType(typeof(MapiMessage))));
                // The message record is mapped over pMessage, filled and propagated, so pMessage
                // is the address handed to MAPISendMail, with lpRecips and lpFiles pointing into
                // the other two blocks.
                MapiMessage mapimessage = (MapiMessage)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(MapiMessage)), pMessage);
                mapimessage.ulReserved = 0;
                mapimessage.lpszSubject = email.getSubject();
                mapimessage.lpszNoteText = email.getBody();
                mapimessage.lpszMessageType = null;
                mapimessage.lpszDateReceived = "";
                mapimessage.lpszConversationID = null;
                mapimessage.flFlags = 0;
                mapimessage.lpOriginator = 0;
                // Uses the total from getTotalRecipientCount, the same count the recipient block
                // was sized for.
                mapimessage.nRecipCount = recipientCount;
                mapimessage.lpRecips = pRecips;
                mapimessage.nFileCount = fileCount;
                mapimessage.lpFiles = pFiles;
                DllLib.propagateStructFields(mapimessage, false);
                int hwndParent = 0;
                // A parent window handle is passed only when the control already has one;
                // otherwise 0 is sent.
                if (parent != null && parent.getHandleCreated())
                {
                    hwndParent = parent.getHandle();
                }
                int flags = 0;
                if (okToShowUI)
                {
                    flags |= 9;
                }
                result = Mapi.MAPISendMail(sessionHandle, hwndParent, pMessage, flags, 0);
                if (result != 0)
                {
                    throw new MapiException(result);
                }
            }
            finally
            {
                if (pRecips != 0)
                {
                    DllLib.freeHGlobal(pRecips);
                }
                // Each resolved entry is released with MAPIFreeBuffer, and the list is then
                // emptied so the next send starts with none.
                for (int i = 0; i < resolvedBuffers.size(); i++)
                {
                    Mapi.MAPIFreeBuffer(((java.lang.Integer)resolvedBuffers.elementAt(i)).intValue());
                }
                resolvedBuffers.removeAllElements();
                if (pFiles != 0)
                {
                    DllLib.freeHGlobal(pFiles);
                }
                if (pMessage != 0)
                {
                    DllLib.freeHGlobal(pMessage);
                }
            }
        }
        /// <summary>
        /// Resolves each entity by its ToString text and copies the result into consecutive slots
        /// starting at totalRecipientsProcessed, returning the count written. A null enumeration
        /// writes nothing and returns 0. When a name fails, the method throws, and the entries
        /// already added stay in resolvedBuffers for sendEmail to free.
        /// </summary>
        [JavaFlags(4), JavaThrownExceptions("1;com/renvonix/email/mapi/MapiException;")]
        public virtual int resolveAndCopyRecipients(int pRecipients, int totalRecipientsProcessed, java.util.Enumeration recipients, int recipientType) {
            int resolvedCount = 0;
            int recipSize = DllLib.sizeOf(java.lang.Class.FromType(typeof(MapiRecipDesc)));
            int flags = 0;
            if (okToShowUI)
            {
                flags = 9;
            }
            if (recipients != null)
            {
                int arraySize = 1;
                if (arraySize >= 0){
                }
                else {
                    throw new java.lang.NegativeArraySizeException();
                }
                int[] resolvedRecipient = new int[arraySize];
                int index = 0;
                while (recipients.hasMoreElements())
                {
                    Entity entity = (Entity)recipients.nextElement();
                    // resolvedRecipient[0] receives the address of a descriptor allocated by MAPI.
                    int result = Mapi.MAPIResolveName(sessionHandle, 0, entity.ToString(), flags, 0, resolvedRecipient);
                    switch(result){
                    case 0:
                        // The class and entry ID fields are changed in MAPI's descriptor before
                        // copying, so the copy carries this list's recipient type and a zero entry
                        // ID.
                        MapiRecipDesc maprirecipdesc = (MapiRecipDesc)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(MapiRecipDesc)), resolvedRecipient[0]);
                        maprirecipdesc.ulReserved = 0;
                        maprirecipdesc.ulRecipClass = recipientType;
                        maprirecipdesc.ulEIDSize = 0;
                        maprirecipdesc.lpEntryID = 0;
                        DllLib.propagateStructFields(maprirecipdesc, false);
                        int pTarget = pRecipients + (index + totalRecipientsProcessed) * recipSize;
                        // Copies the descriptor 4 bytes per step into slot index plus
                        // totalRecipientsProcessed.
                        for (int offset = 0; offset < recipSize; offset += 4)
                        {
                            DllLib.write4(pTarget, offset, DllLib.read4(resolvedRecipient[0], offset));
                        }
                        // The resolved entry belongs to MAPI and is kept until the send finishes,
                        // so pointer fields copied with it stay valid.
                        resolvedBuffers.addElement(new java.lang.Integer(resolvedRecipient[0]));
                        resolvedCount++;
                        index++;
                        break;
                    // Codes 21 and 14 raise RecipientException naming the entity; every other
                    // nonzero code raises MapiException.
                    case 21:
                    case 14:
                        throw new RecipientException(result, entity);
                    default:
                        throw new MapiException(result);
                    }
                }
            }
            return resolvedCount;
        }
        private int sessionHandle;
        private bool okToShowUI;
        /// <summary>
        /// Shared by resolveAndCopyRecipients, which adds each resolved address, and the finally
        /// clause of sendEmail, which frees and clears them.
        /// </summary>
        private java.util.Vector resolvedBuffers = new java.util.Vector();
    }
}
