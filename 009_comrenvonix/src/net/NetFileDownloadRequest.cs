/*
 * Carries the fixed inputs of one download: the source URL, the folder that receives the file, an
 * optional progress listener, and three switches that NetFileDownloader reads to decide whether a
 * cached copy may be returned, whether the body is fetched at all and whether certificate errors
 * are tolerated. Every field is readonly, so a request cannot change while a download uses it.
 */
#pragma warning disable 109
namespace com.renvonix.net {
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.io;
    using java.lang;
    
    
    public sealed class NetFileDownloadRequest {
        
        [JavaFlags(16)]
        public readonly string url;
        
        [JavaFlags(16)]
        public readonly File downloadDirectory;
        
        [JavaFlags(16)]
        public readonly INetDownloadProgress progressCallBack;
        
        [JavaFlags(16)]
        public readonly bool useCachedFile;
        
        [JavaFlags(16)]
        public readonly bool downloadFile;
        
        [JavaFlags(16)]
        public readonly bool ignoreCertificateErrors;
        
        public NetFileDownloadRequest(
            string url, 
            string downloadDirectoryLocation, 
            INetDownloadProgress progressCallBack, 
            bool useCachedFile, 
            bool downloadFile, 
            bool ignoreCertificateErrors) {
            this.url = url;
            this.downloadDirectory = new File(downloadDirectoryLocation);
            this.progressCallBack = progressCallBack;
            this.useCachedFile = useCachedFile;
            this.downloadFile = downloadFile;
            this.ignoreCertificateErrors = ignoreCertificateErrors;
            // Building the object has a side effect: the folder and any missing parents are
            // created here. The boolean returned by mkdirs is ignored, so a folder that cannot be
            // made only shows up later, when the downloader fails to open its output file.
            this.downloadDirectory.mkdirs();
        }
        
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
