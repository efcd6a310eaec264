using System;
using java.lang;
using com.ms.vjsharp.lang;
using com.ms.wfc.io;

namespace com.renvonix.executive.locale {
    /// <summary>
    /// The rest of Localizer's nested classes: the header the resource writer puts before the
    /// properties, and the building of an image from its stored bytes.
    /// </summary>
    public sealed partial class Localizer {
        private partial class RenvonixResourceWriter {
            /// <summary>
            /// Writes what RenvonixResourceManager and readVersion read before the properties: the
            /// property count where they skip a hash code, an empty file name, the header int, the
            /// version in the low 16 bits with the language licence code above it, then the class
            /// table.
            /// </summary>
            private void writeHeader(object[] properties, IDataStream dataStream, int version, int langLicenseCode) {
                dataStream.writeInt(properties.Length);
                dataStream.writeString("");
                dataStream.writeInt(0);
                dataStream.writeInt((langLicenseCode << 16) | (version & 0xFFFF));
                writeClassNames(properties, dataStream);
            }
        }

        private partial class ImageData {
            /// <summary>
            /// The image, built like every other persisted value: through its class's constructor
            /// that takes an IDataStream, reading the stored bytes from their start.
            /// </summary>
            public object newInstance() {
                stream.setPosition(0);
                java.lang.reflect.Constructor ctor = imageClass.getConstructor(new Class[] {
                    Class.FromType(typeof(IDataStream)) });
                return ctor.newInstance(new object[] { stream });
            }
        }
    }
}
