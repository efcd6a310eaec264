/*
 * Keeps binary blobs as files in one directory, each named by a GUID string, and guards every
 * change with a transaction that beginTransaction opens and commitTransaction or
 * rollbackTransaction closes; assertInternal checks that order. Files added in a transaction are
 * deleted again on rollback, while deletions only record names, which commit moves into a recently
 * deleted set so the files stay on disk. Those files are removed later by garbage collection,
 * which a caller drives by handing over either every name still in use or the recently deleted
 * names that are no longer used; queryNeedGarbageCollect says which kind is due. Backup copies the
 * GUID-named files into an archive, and in incremental mode it skips files already archived and
 * drops archive entries whose blobs are gone.
 */
namespace com.renvonix.repository.sql {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using vjlib = global::com.ms.vjsharp.lang;
    using com.ms.vjsharp.cor;
    using com.fenvovio.jgl;
    using java.io;
    using com.ms.wfc.io;
    using com.renvonix.repository.store;
    using com.renvonix.utils;
    using com.renvonix.os;
    using com.renvonix.executive.locale;
    
    
    public class BlobManager : SQLStoreComponent {
        /// <summary>
        /// Returned by queryNeedGarbageCollect when no committed deletions are waiting.
        /// </summary>
        [JavaFlags(24)]
        public const int GC_UNNECESSARY = 0;
        
        /// <summary>
        /// Returned when deletions are waiting and this instance has not yet run a full collection.
        /// </summary>
        [JavaFlags(24)]
        public const int GC_NEED_FULL = 1;
        
        /// <summary>
        /// Returned when deletions are waiting and a full collection has already run, so only the
        /// recently deleted names need checking.
        /// </summary>
        [JavaFlags(24)]
        public const int GC_NEED_SPECIFIC = 2;
        
        /// <summary>
        /// Each blob is a file directly inside this directory, and its file name is the blob name.
        /// </summary>
        private readonly java.io.File blobFileDirectory;
        
        /// <summary>
        /// Names deleted by committed transactions whose files have not been removed yet; either
        /// garbage collection method clears it.
        /// </summary>
        private readonly HashSet recentlyDeletedBlobSet;
        
        /// <summary>
        /// Names whose files were written during the open transaction, so rollback knows which
        /// files to delete.
        /// </summary>
        private readonly HashSet transactionAddedBlobSet;
        
        /// <summary>
        /// Names marked for deletion in the open transaction; their files are left alone, and
        /// rollback simply discards the names.
        /// </summary>
        private readonly HashSet transactionDeletedBlobSet;
        
        private bool inTransaction;
        
        /// <summary>
        /// Set by receiveAllBlobNamesInUse and never cleared in this class, so once true, later
        /// queries ask only for specific collection.
        /// </summary>
        private bool havePerformedFullGarbageCollection;
        
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        [JavaFlags(0)]
        public BlobManager(java.io.File blobFileDirectory) : 
                base() {
            this.recentlyDeletedBlobSet = new HashSet();
            this.transactionAddedBlobSet = new HashSet();
            this.transactionDeletedBlobSet = new HashSet();
            this.blobFileDirectory = blobFileDirectory;
            // The directory is created with any missing parents; the result of mkdirs is not
            // checked.
            if (!blobFileDirectory.exists()) {
                blobFileDirectory.mkdirs();
            }
        }
        
        [JavaFlags(0)]
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        public virtual string addBlobFile(java.io.File appBlob) {
            this.assertInternal(this.inTransaction, "addBlobFile", "called when not in a transaction");
            string blobName = this.newBlobName();
            com.renvonix.utils.ApplicationContext.logRepository((("BlobManager.addBlobFile: adding BLOB " + blobName) 
                        + ""));
            java.io.File blob = this.getFile(blobName);
            try {
                global::com.ms.wfc.io.File.copyOver(appBlob.getAbsolutePath(), blob.getAbsolutePath());
                // The name is recorded only after the copy succeeds, so rollback never tries to
                // delete a blob that was never written.
                this.transactionAddedBlobSet.put(blobName);
            }
            catch (WinIOException ioe) {
                // The Windows I/O error is wrapped together with the target path and its error
                // code.
                throw new StoreIOException("SERVER_AN_ERROR_OCCURRED_0", blob.getAbsolutePath(), ioe.getErrorCode());
            }
            return blobName;
        }
        
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        [JavaFlags(0)]
        public virtual string addBlobBytes(sbyte[] blob) {
            this.assertInternal(this.inTransaction, "addBlobBytes", "called when not in a transaction");
            string blobName = this.newBlobName();
            com.renvonix.utils.ApplicationContext.logRepository((("BlobManager.addBlobBytes: adding BLOB " + blobName) 
                        + ""));
            java.io.File blobFile = this.getFile(blobName);
            java.io.FileOutputStream fos = null;
            try {
                fos = new java.io.FileOutputStream(blobFile);
                fos.write(blob);
                // As in addBlobFile, the name is recorded for rollback only after the write
                // completes.
                this.transactionAddedBlobSet.put(blobName);
            }
            catch (java.io.IOException) {
                throw new StoreException("SERVER_AN_ERROR_OCCURRED_0", blobFile);
            }
            finally {
                // Runs whether or not the write succeeded, so the stream is closed on both paths.
                FileHelper.closeStream(fos);
            }
            return blobName;
        }
        
        [JavaFlags(0)]
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        public virtual void backup(com.renvonix.utils.IBackupArchive archive, bool incremental, FileSet backedUpSet) {
            try {
                // The directory is created and then entered, so the later stream names are
                // relative to it until popDirectory.
                archive.createDirectory(this.blobFileDirectory.getName());
                archive.pushDirectory(this.blobFileDirectory.getName());
                HashSet blobNameSet = new HashSet();
                // File.list returns null when the directory cannot be read, which the loop
                // condition treats as an empty listing.
                string[] fileNames = this.blobFileDirectory.list();
                for (int i = 0; fileNames != null && i < fileNames.Length; i++) {
                    try {
                        // Only names that parse as a Guid are kept, and they are stored in the
                        // Guid's string form, so other files in the directory are ignored.
                        string blobName = (new com.renvonix.utils.Guid(fileNames[i])).ToString();
                        blobNameSet.put(blobName);
                    }
                    catch (System.Exception) {
                    }
                }
                HashSet backedUpBlobNameSet = new HashSet();
                // For an incremental backup, the archive's current names are collected in the same
                // normalized form, so the two sets can be compared.
                if (incremental) {
                    fileNames = archive.getFileNames();
                    for (int i = 0; i < fileNames.Length; i++) {
                        try {
                            string blobName = (new com.renvonix.utils.Guid(fileNames[i])).ToString();
                            backedUpBlobNameSet.put(blobName);
                        }
                        catch (System.Exception) {
                        }
                    }
                }
                for (java.util.Enumeration e = blobNameSet.elements(); e.hasMoreElements(); ) {
                    string blobName = ((string)(e.nextElement()));
                    java.io.File blobFile = new java.io.File(this.blobFileDirectory, blobName);
                    if (backedUpSet != null) {
                        backedUpSet.put(blobFile);
                    }
                    // A full backup writes every blob; an incremental one writes only blobs that
                    // the archive does not already hold.
                    if (!incremental || backedUpBlobNameSet.get(blobName) == null) {
                        // Cancellation is checked before each file, so a cancel stops between
                        // files and never in the middle of one.
                        if (global::com.renvonix.utils.BusyBodyManager.getCanceled(archive)) {
                            return ;
                        }
                        com.renvonix.utils.BusyBodyManager.setProgressText(archive, LString.getLocalizedString("SERVER_STORING_FILE", blobName));
                        java.io.OutputStream os = archive.createFileStream(blobName, blobFile.length());
                        FileHelper.copyFileToStream(blobFile, os);
                        os.close();
                        // The attributes are read and written back so that only the archive bit is
                        // cleared.
                        int attributes = global::com.ms.wfc.io.File.getAttributes(blobFile.getAbsolutePath());
                        attributes &= ~0x20; // turn off archive bit
                        global::com.ms.wfc.io.File.setAttributes(blobFile.getAbsolutePath(), attributes);
                        global::com.renvonix.utils.BusyBodyManager.consume(archive);
                    }
                }
                // For example, if the archive holds A and B and the directory holds B and C, C is
                // written above and A is deleted here.
                if (incremental) {
                    for (java.util.Enumeration e = backedUpBlobNameSet.elements(); incremental && e.hasMoreElements(); ) {
                        string fileName = ((string)(e.nextElement()));
                        if (blobNameSet.get(fileName) == null) {
                            archive.deleteFile(fileName);
                        }
                    }
                }
                archive.popDirectory();
            }
            catch (java.io.IOException ex) {
                // Archive I/O failures reach the caller as a StoreException.
                throw new StoreException(ex);
            }
        }
        
        [JavaFlags(0)]
        public virtual void beginTransaction() {
            this.assertInternal(!this.inTransaction, "beginTransaction", "called when already in a transaction");
            this.inTransaction = true;
        }
        
        [JavaFlags(0)]
        public virtual void commitTransaction() {
            this.assertInternal(this.inTransaction, "commitTransaction", "called when not in a transaction");
            try {
                // Files added in the transaction are now permanent, so rollback no longer needs to
                // know about them.
                this.transactionAddedBlobSet.clear();
                // Deleted names become pending garbage-collection candidates; no file is removed
                // at commit.
                for (java.util.Enumeration e = this.transactionDeletedBlobSet.elements(); e.hasMoreElements(); ) {
                    this.recentlyDeletedBlobSet.put(e.nextElement());
                }
            }
            finally {
                // The flag is reset even if copying the names throws, so a new transaction can
                // begin.
                this.inTransaction = false;
            }
        }
        
        [JavaFlags(0)]
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        public virtual void deleteBlob(string blobName) {
            this.assertInternal(this.inTransaction, "deleteBlob", "called when not in a transaction");
            this.transactionDeletedBlobSet.put(blobName);
        }
        
        [JavaFlags(0)]
        public virtual int getBlobCount() {
            string[] blobNames = this.blobFileDirectory.list(new BlobManager.InnerBlobNameFilter(this));
            int blobCount = ((blobNames != null) 
                        ? blobNames.Length
                        : 0);
            return blobCount;
        }
        
        [JavaFlags(0)]
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        public virtual sbyte[] getBlobBytes(string blobName) {
            sbyte[] answer = null;
            java.io.FileInputStream fis = null;
            java.io.BufferedInputStream bis = null;
            try {
                java.io.File blobFilePath = this.getFile(blobName);
                int size = ((int)(blobFilePath.length()));
                answer = new sbyte[size];
                fis = new java.io.FileInputStream(blobFilePath);
                bis = new java.io.BufferedInputStream(fis);
                bis.read(answer, 0, size);
            }
            catch (System.Exception ex) {
                java.lang.Throwable thr = vjlib.ThrowableWrapper.wrapThrowable(ex);
                // Catch anything because of Bug in Visual J# IOException doesn't get translated to System.IO.IOException
                throw new StoreException(thr);
            }
            finally {
                // The buffered stream is closed first, then the file stream it wraps.
                FileHelper.closeStream(bis);
                FileHelper.closeStream(fis);
            }
            return answer;
        }
        
        [JavaFlags(0)]
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        public virtual java.io.File getBlobFile(string blobName) {
            return this.getFile(blobName);
        }
        
        [JavaFlags(0)]
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        public virtual string getBlobName(java.io.File blobFile) {
            string fileName = blobFile.getName();
            com.renvonix.utils.Guid blobName = new com.renvonix.utils.Guid(fileName);
            return blobName.ToString();
        }
        
        [JavaFlags(0)]
        public virtual com.fenvovio.jgl.Sequence getRecentlyDeletedBlobNames() {
            com.fenvovio.jgl.Array answerList = new com.fenvovio.jgl.Array();
            for (java.util.Enumeration e = this.recentlyDeletedBlobSet.elements(); e.hasMoreElements(); ) {
                answerList.add(e.nextElement());
            }
            return answerList;
        }
        
        [JavaFlags(0)]
        public virtual int queryNeedGarbageCollect() {
            int answer;
            if (this.recentlyDeletedBlobSet.isEmpty()) {
                answer = com.renvonix.repository.sql.BlobManager.GC_UNNECESSARY;
            }
            else {
                answer = ((this.havePerformedFullGarbageCollection == false) 
                            ? com.renvonix.repository.sql.BlobManager.GC_NEED_FULL
                            : com.renvonix.repository.sql.BlobManager.GC_NEED_SPECIFIC);
            }
            return answer;
        }
        
        [JavaFlags(0)]
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        public virtual void receiveAllBlobNamesInUse(HashSet blobNamesInUseSet) {
            HashSet validBlobNameSet = new HashSet();
            // The extractor fills validBlobNameSet as a side effect and rejects every name, so the
            // array returned by list is not needed.
            this.blobFileDirectory.list(new BlobManager.InnerBlobNameExtractor(this, validBlobNameSet));
            for (java.util.Enumeration e = validBlobNameSet.elements(); e.hasMoreElements(); ) {
                string blobName = ((string)(e.nextElement()));
                // The caller's names must be in the same Guid string form, or blobs that are in
                // use would be deleted.
                if (blobNamesInUseSet.get(blobName) == null) {
                    java.io.File blob = this.getFile(blobName);
                    com.renvonix.utils.ApplicationContext.logRepository((("BlobManager.receiveAllBlobNamesInUse: deleting BLOB " + blobName) 
                                + ""));
                    // The result of delete is ignored, so a file that cannot be removed stays
                    // without any error being raised.
                    blob.delete();
                }
            }
            // After a full sweep nothing is pending, and later collections can be specific.
            this.recentlyDeletedBlobSet.clear();
            this.havePerformedFullGarbageCollection = true;
        }
        
        [JavaFlags(0)]
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        public virtual void receiveRecentlyDeletedBlobNamesNotInUse(HashSet blobNamesNotInUseSet) {
            for (java.util.Enumeration e = blobNamesNotInUseSet.elements(); e.hasMoreElements(); ) {
                string blobName = ((string)(e.nextElement()));
                java.io.File blob = this.getFile(blobName);
                com.renvonix.utils.ApplicationContext.logRepository((("BlobManager.receiveRecentlyDeletedBlobNamesNotInUse: deleting BLOB " + blobName) 
                            + ""));
                blob.delete();
            }
            // The whole pending set is cleared, including any recently deleted names the caller
            // did not pass.
            this.recentlyDeletedBlobSet.clear();
        }
        
        [JavaFlags(0)]
        public virtual void rollbackTransaction() {
            this.assertInternal(this.inTransaction, "rollbackTransaction", "called when not in a transaction");
            try {
                // delete the ones we added in this transaction
                for (java.util.Enumeration e = this.transactionAddedBlobSet.elements(); e.hasMoreElements(); ) {
                    string blobName = ((string)(e.nextElement()));
                    java.io.File blob = this.getFile(blobName);
                    com.renvonix.utils.ApplicationContext.logRepository((("BlobManager.rollbackTransaction: deleting BLOB " + blobName) 
                                + ""));
                    blob.delete();
                }
                // The deletions are simply forgotten, so the blobs they named stay in place.
                this.transactionDeletedBlobSet.clear();
            }
            catch (System.Exception ex) {
                java.lang.Throwable thr = vjlib.ThrowableWrapper.wrapThrowable(ex);
                com.renvonix.utils.ApplicationContext.advise((("BlobManager.rollbackTransaction: exception = " + thr) 
                            + ""));
            }
            finally {
                this.inTransaction = false;
            }
        }
        
        [JavaFlags(0)]
        public virtual void terminate() {
        }
        
        [JavaFlags(0)]
        [JavaThrownExceptions(new string[] {
                    "1;com/renvonix/repository/store/StoreException;"})]
        public virtual java.io.File getFile(string blobName) {
            try {
                // make sure blob name is a guid
                com.renvonix.utils.Guid blobGuid = new com.renvonix.utils.Guid(blobName);
            }
            catch (System.Exception) {
                throw new StoreException(("Invalid BLOB name: " + blobName), false);
            }
            // The name is used exactly as given, not in its normalized Guid form; the file is not
            // required to exist.
            return new java.io.File(this.blobFileDirectory, blobName);
        }
        
        [JavaFlags(0)]
        public virtual string newBlobName() {
            com.renvonix.utils.Guid blobName = OSAdapter.getSingleton().createNewGuid();
            return blobName.ToString();
        }
        
        [JavaFlags(32)]
        [JavaInterfaces("1;java/io/FilenameFilter;")]
        [InnerAttribute()]
        public class InnerBlobNameFilter : java.io.FilenameFilter {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private BlobManager enclosingInstance;
            
            public virtual bool accept(java.io.File dir, string name) {
                try {
                    // make sure blob name is a GUID
                    com.renvonix.utils.Guid blobGuid = new com.renvonix.utils.Guid(name);
                    return true;
                }
                catch (System.Exception) {
                    return false;
                }
            }
            
            public InnerBlobNameFilter(BlobManager enclosingInstance) : 
                    base() {
                this.enclosingInstance = enclosingInstance;
                if (enclosingInstance == null) {
                    vjlib.ObjectImpl.getClass(enclosingInstance);
                }
            }
            
            [JavaThrownExceptions(new string[] {
                        "1;java/lang/CloneNotSupportedException;"})]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                vjlib.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return vjlib.ObjectImpl.jloToString(this);
            }
        }
        
        [JavaFlags(32)]
        [JavaInterfaces("1;java/io/FilenameFilter;")]
        [InnerAttribute()]
        public class InnerBlobNameExtractor : java.io.FilenameFilter {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private BlobManager enclosingInstance;
            
            [JavaFlags(16)]
            public readonly HashSet validBlobNameSet;
            
            public virtual bool accept(java.io.File dir, string name) {
                try {
                    com.renvonix.utils.Guid blobName = new com.renvonix.utils.Guid(name);
                    string blobNameStr = blobName.ToString();
                    validBlobNameSet.put(blobNameStr);
                }
                catch (System.Exception) {
                    // do nothing
                }
                // Rejecting every name keeps the array that list builds empty; the real result is
                // the set.
                return false;
            }
            
            public InnerBlobNameExtractor(BlobManager enclosingInstance, HashSet validBlobNameSet) : 
                    base() {
                this.enclosingInstance = enclosingInstance;
                if (enclosingInstance == null) {
                    vjlib.ObjectImpl.getClass(enclosingInstance);
                }
                // The caller's set is stored, not copied, so the caller sees everything added
                // while the directory is listed.
                this.validBlobNameSet = validBlobNameSet;
            }
            
            [JavaFlags(4227077)]
            [JavaThrownExceptions(new string[] {
                        "1;java/lang/CloneNotSupportedException;"})]
            public virtual object MemberwiseClone() {
                vjlib.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return vjlib.ObjectImpl.jloToString(this);
            }
        }
    }
}
