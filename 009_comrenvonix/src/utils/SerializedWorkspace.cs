/*
 * Holds a workspace's settings Profile together with the RemoteFile where the workspace is stored.
 * Property reads and writes go straight to the held Profile, while getProperties hands out a copy.
 * getStorageFile asks the RemoteFile for a local file using whatever callback setCallback last
 * supplied.
 */
namespace com.renvonix.utils{
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp;
    
    
    [System.Serializable()]
    public class SerializedWorkspace : com.renvonix.utils.ISerializedWorkspace {
        
        // Default marker for serialization of this object.
        public const long serialVersionUID = 6694475988756502501L;
        
        private readonly com.renvonix.utils.Profile properties;
        
        private readonly com.renvonix.net.RemoteFile remoteStorageFile;
        
        private com.renvonix.utils.CompressedByteArray compressedWorkspaceBlob;
        
        private com.renvonix.net.IRemoteFileCallback callback;
        
        public SerializedWorkspace(com.renvonix.net.RemoteFile remoteStorageFile, com.renvonix.utils.Profile properties) {
            this.remoteStorageFile = remoteStorageFile;
            this.properties = properties;
        }
        
        /// <summary>
        /// A plain local file is wrapped in a RemoteFile, so both constructors end up with the same
        /// kind of storage reference.
        /// </summary>
        public SerializedWorkspace(java.io.File storageFile, com.renvonix.utils.Profile properties):this(new com.renvonix.net.RemoteFile(storageFile), properties) {
        }
        
        public virtual com.renvonix.utils.Profile getProperties() {
            // Returns a MemberwiseClone of the Profile rather than the held instance; use
            // setProperty to change this workspace's settings.
            return ((com.renvonix.utils.Profile)(this.properties.MemberwiseClone()));
        }
        
        public virtual com.renvonix.utils.CompressedByteArray getCompressedWorkspaceBlob() {
            return this.compressedWorkspaceBlob;
        }
        
        public virtual void setCallback(com.renvonix.net.IRemoteFileCallback callback) {
            this.callback = callback;
        }
        
        public virtual object getProperty(string key) {
            return this.properties.getValue(key);
        }
        
        public virtual void setProperty(string key, object value) {
            this.properties.setValue(key, value);
        }
        
        public virtual com.renvonix.net.RemoteFile getRemoteStorageFile() {
            return this.remoteStorageFile;
        }
        
        public virtual java.io.File getStorageFile() {
            // Without a prior setCallback the callback passed is null, and a null
            // remoteStorageFile yields null.
            return (this.remoteStorageFile != null) ? this.remoteStorageFile.getFile(this.callback) : null;
        }
        
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
