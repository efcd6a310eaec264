/*
 * Keeps a decoded WFC image together with a GZIP-compressed copy of its raw bytes so that the
 * image can be serialized and rebuilt. Each constructor either compresses the raw bytes or
 * receives compressed ones. It then builds the image from the uncompressed bytes through the
 * static imageProducer, which must be set by setImageProducer before any instance is created.
 * Serialization stores only the name, type and compressed bytes, and the deserializing constructor
 * decompresses them to rebuild the image. dispose() releases the image and drops the bytes.
 */
namespace com.renvonix.utils{
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    using com.ms.wfc.io;
    using com.ms.wfc.ui;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp;
    using com.fenvovio.jgl;
    
    
    //  Stores an image together with its compressed source bytes, so that it can be serialized.
    [System.Serializable()]
    public class SerializableImage : System.Runtime.Serialization.ISerializable {
        
        // Values to be supplied for imageType parameter
        public const int BITMAP = 0;
        
        // Values to be supplied for imageType parameter
        public const int GIF = 1;
        
        // Values to be supplied for imageType parameter
        public const int JPEG = 2;
        
        // Values to be supplied for imageType parameter
        public const int METAFILE = 3;
        
        // Default marker for serialization of this object.
        private const long serialVersionUID = 1L;
        
        // PRIVATE FIELDS
        private const string SERIALIZATION_ID_NAME = "Name";
        
        /// <summary>
        /// Keys under which GetObjectData writes and the deserializing constructor reads the
        /// fields; both sides must use the same strings.
        /// </summary>
        private const string SERIALIZATION_ID_TYPE = "Type";
        
        private const string SERIALIZATION_ID_COMPRESSED_SOURCE = "CompressedSource";
        
        //  Special producer for the COM-dependent image - must be set before class is instantiated.
        public static IImageProducer imageProducer;
        
        // The contained image.
        [NonSerialized()]
        private com.ms.wfc.ui.Image image;
        
        // The name of the image.
        private string name;
        
        // The type of image.
        private int type;
        
        private static int BLOCK_SIZE;
        
        /// <summary>
        /// Although marked NonSerialized, these bytes are written explicitly by GetObjectData,
        /// which is what the formatter uses for an ISerializable type.
        /// </summary>
        [NonSerialized()]
        private sbyte[] compressedSource;
        
        // Returns true if extension is in the correct image file format;  else returns false.
        public static bool isImageFileExtension(string fileExtension) {
            bool answer;
            // The comparison ignores case and expects the extension without its dot: "JPG" returns
            // true, ".jpg" returns false.
            answer = (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "bmp") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "rle") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "dib") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "gif") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "jpg") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "jpeg") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "jpe") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "jfif") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "emf") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "wmf") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "tif") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "tiff") || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "png") || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, "ico"))))))))))))));
            return answer;
        }
        
        /// <summary>
        /// Must run before any constructor, each of which asserts that imageProducer is set.
        /// </summary>
        public static void setImageProducer(IImageProducer producer) {
            imageProducer = producer;
        }
        
        //  Constructs a SerializableImage containing the image in the specified file; the file must be an image - if not, an exception is thrown.
        [JavaThrownExceptions("1;System/Exception;")]
        public SerializableImage(string fileName) {
            // The returned singleton is not used; the call precedes registering this instance with
            // addTraceableObject.
            com.renvonix.utils.ApplicationContext.getSingleton();
            com.renvonix.utils.ApplicationContext.addTraceableObject(this);
            com.renvonix.utils.ErrorHandling.assert((imageProducer != null));
            // type is never set here, so it keeps its default 0, the BITMAP value, whatever format
            // the file holds.
            this.name = com.ms.wfc.io.File.getName(fileName);
            sbyte[] bytes = com.renvonix.utils.FileHelper.fileToByteArray(fileName);
            this.compressedSource = this.compress(bytes);
            // The image is built from the uncompressed bytes; only the compressed copy is kept for
            // serialization.
            this.image = imageProducer.createImage(bytes);
        }
        
        //  Constructs a SerializableImage containing the image in the specified MemoryStream
        // and labelled with the specified name and type.
        public SerializableImage(string name, int type, MemoryStream memoryStream) {
            com.renvonix.utils.ApplicationContext.getSingleton();
            com.renvonix.utils.ApplicationContext.addTraceableObject(this);
            com.renvonix.utils.ErrorHandling.assert((imageProducer != null));
            this.name = name;
            this.type = type;
            sbyte[] bytes = memoryStream.toByteArray();
            this.compressedSource = this.compress(bytes);
            this.image = imageProducer.createImage(bytes);
        }
        
        //  Constructs a SerializableImage from the given compressed source,
        // labelled with the specified name and type.
        public SerializableImage(string name, int imageType, sbyte[] compressedSource) {
            com.renvonix.utils.ApplicationContext.getSingleton();
            com.renvonix.utils.ApplicationContext.addTraceableObject(this);
            com.renvonix.utils.ErrorHandling.assert((imageProducer != null));
            this.name = name;
            this.type = imageType;
            // The caller's array is kept as is, not copied, and is what toCompressedByteArray
            // later returns.
            this.compressedSource = compressedSource;
            sbyte[] uncompressedSource = this.decompress(compressedSource);
            this.image = imageProducer.createImage(uncompressedSource);
        }
        
        //  Constructs a SerializableImage containing the given image, saved to a memory stream
        // so that its bytes can be serialized.
        [JavaThrownExceptions("1;java/lang/Exception;")]
        public SerializableImage(com.ms.wfc.ui.Image sourceImage) {
            com.renvonix.utils.ApplicationContext.getSingleton();
            com.renvonix.utils.ApplicationContext.addTraceableObject(this);
            // sourceImage must not be null; the assertion covers it together with imageProducer.
            com.renvonix.utils.ErrorHandling.assert(((imageProducer != null) && (sourceImage != null)));
            com.ms.wfc.io.MemoryStream memStream = new com.ms.wfc.io.MemoryStream();
            // Saving into a memory stream yields the encoded bytes that get compressed; type stays
            // 0 here too.
            sourceImage.save(memStream);
            sbyte[] bytes = memStream.toByteArray();
            this.compressedSource = this.compress(bytes);
            this.image = imageProducer.createImage(bytes);
            memStream.close();
        }
        
        [JavaThrownExceptions("1;System/Exception;")]
        public SerializableImage(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context) {
            // Rebuilding the image after deserialization needs imageProducer, so it must be set
            // before reading a stream that contains these objects.
            com.renvonix.utils.ErrorHandling.assert((imageProducer != null));
            name = serializationInfo.GetString(SERIALIZATION_ID_NAME);
            type = serializationInfo.GetInt32(SERIALIZATION_ID_TYPE);
            // The cast expects the value stored under CompressedSource to be an sbyte array, as
            // GetObjectData writes it.
            compressedSource = ((sbyte[])(serializationInfo.GetValue(SERIALIZATION_ID_COMPRESSED_SOURCE, typeof(sbyte[]))));
            sbyte[] uncompressedSource = this.decompress(compressedSource);
            image = imageProducer.createImage(uncompressedSource);
        }
        
        [JavaThrownExceptions("1;System/Exception;")]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context) {
            // Only name, type and compressed bytes are written; the image itself is recreated from
            // them on reading.
            serializationInfo.AddValue(SERIALIZATION_ID_NAME, name);
            serializationInfo.AddValue(SERIALIZATION_ID_TYPE, type);
            serializationInfo.AddValue(SERIALIZATION_ID_COMPRESSED_SOURCE, compressedSource);
        }
        
        public virtual sbyte[] toCompressedByteArray() {
            // Returns the internal array itself, so changes made by the caller alter what is later
            // serialized or decompressed.
            return compressedSource;
        }
        
        public virtual sbyte[] toByteArray() {
            // Decompresses anew on each call, returning a fresh array.
            return this.decompress(compressedSource);
        }
        
        public virtual com.ms.wfc.ui.Image getImage() {
            return image;
        }
        
        public virtual string getName() {
            return name;
        }
        
        public virtual int getType() {
            return type;
        }
        
        //  After calling this, this image can no longer be used.
        public virtual void dispose() {
            // After dispose, getImage returns null and compressedSource is null, so there is no
            // data left to serialize or decompress.
            if ((image != null)) {
                image.dispose();
                image = null;
            }
            compressedSource = null;
        }
        
        private sbyte[] compress(sbyte[] inputData) {
            try {
                java.io.ByteArrayOutputStream bos = new java.io.ByteArrayOutputStream();
                java.util.zip.GZIPOutputStream gos = new java.util.zip.GZIPOutputStream(bos);
                gos.write(inputData);
                // finish() writes the remaining compressed data and the GZIP trailer into bos
                // without closing it, so toByteArray then holds a complete stream.
                gos.finish();
                return bos.toByteArray();
            }
            catch (System.Exception ex) {
                java.lang.Throwable throwable;
                throwable = throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                // Any failure is logged and rethrown as an unchecked RuntimeException carrying
                // only the message.
                com.renvonix.utils.ApplicationContext.logException(throwable);
                // This should never happen
                throw new java.lang.RuntimeException(throwable.getMessage());
            }
        }
        
        private sbyte[] decompress(sbyte[] compressedData) {
            try {
                java.io.ByteArrayInputStream bis = new java.io.ByteArrayInputStream(compressedData);
                java.util.zip.GZIPInputStream gis = new java.util.zip.GZIPInputStream(bis);
                java.io.ByteArrayOutputStream bos = new java.io.ByteArrayOutputStream();
                // Output is read in chunks of up to 1024 bytes, so 2500 bytes may arrive as 1024,
                // 1024 and 452. The loop stops at the first count that is not positive, which is
                // -1 at end of stream.
                sbyte[] uncompBytes = new sbyte[1024];
                int count = 0;
                do  {
                    count = gis.read(uncompBytes);
                    if ((count > 0)) {
                        bos.write(uncompBytes, 0, count);
                    }
                }
                while ((count > 0));
                return bos.toByteArray();
            }
            catch (System.Exception ex) {
                java.lang.Throwable throwable;
                throwable = throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                // As in compress, failures are logged and turned into a RuntimeException with the
                // message.
                com.renvonix.utils.ApplicationContext.logException(throwable);
                // This should never happen
                throw new java.lang.RuntimeException(throwable.getMessage());
            }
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
