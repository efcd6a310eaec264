/*
 * Loads localized strings, images and dialogs from binary resource files kept in a language
 * directory, and serves them to the rest of the program through a small cache. initialize resolves
 * that directory under the common application-data folder and parses the default string and image
 * files into in-memory managers. It then adds string managers for the preferred locale stored in
 * the registry and for each of its parent locales. A lookup tries the resource editor first, then
 * the cache, then the first locale manager that holds the key, and finally the default manager.
 * The nested reader and writer share one record format: a header, a class table, then
 * name/type/value records. The remaining static helpers swap decimal separators, escape quotes for
 * MessageFormat and read or write the preferred locale.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using java.lang;
using java.text;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.wfc.util;

namespace com.renvonix.executive.locale {
    /// <summary>
    /// <p>The <code>Localizer</code> class object is capable of changing strings (word/sentence groups)
    /// and numbers to be different for the various locales/languages supported by the application.</p>
    /// @see LString
    /// @see LInteger
    /// @see LImage
    /// @see LImageList
    /// </summary>
    public sealed partial class Localizer {
        private static readonly int DEFAULT_LOCALE_ID;
        /// <summary>
        /// Registry value name under the product's HKEY_CURRENT_USER key; getPreferredLocale and
        /// setPreferredLocale both use it.
        /// </summary>
        public const string PREFERRED_LOCALE = "PreferredLocale";
        public const string RESOURCES_EXTENSION = ".resources";
        public const string TEXT_EXTENSION = ".txt";
        private const string DIR_LANGUAGE = "Lang";
        /// <summary>
        /// These base names are combined with a locale code and RESOURCES_EXTENSION to build file
        /// names, for example "ObnoFen" plus "_xyz" plus ".resources".
        /// </summary>
        public const string STRING_RESOURCES_BASE_NAME = "ObnoFen";
        public const string IMAGE_RESOURCES_BASE_NAME = "ObnoFenImages";
        public const string DIALOG_RESOURCES_BASE_NAME = "ObnoFenDlg";
        /// <summary>
        /// Default files carry no locale code, for example "ObnoFen.resources";
        /// addResourceFileToList relies on this form to keep them out of the locale list.
        /// </summary>
        private static readonly string DEFAULT_STRING_RESOURCES = STRING_RESOURCES_BASE_NAME + RESOURCES_EXTENSION;
        private static readonly string DEFAULT_IMAGE_RESOURCES = IMAGE_RESOURCES_BASE_NAME + RESOURCES_EXTENSION;
        private const string PRODUCT_NAME = "Renvonix Design";
        private const string DEFAULT_HOME_DIRECTORY_PATH = @"c:\Renvonix";
        private const int CSIDL_COMMON_APPDATA = 35;
        private const string DIR_AD_RESOURCES = "DIR_AD_RESOURCES";

        /// <summary>
        /// Read-only view of one parsed resource file. Every locale argument is ignored, so each
        /// lookup goes to the single resource set read in the constructor. Writers and several bulk
        /// getters throw MethodNotSupportedException.
        /// </summary>
        private class RenvonixResourceManager
             : IResourceManager {
             private readonly IResourceSet resourceSet;

             /// <summary>
             /// The stream must start with an int and a string, followed by the reader's format.
             /// The constructor consumes the whole stream because createResourceManager closes it
             /// as soon as the constructor returns.
             /// </summary>
             public RenvonixResourceManager(IDataStream resourceStream)
                : base() {
                /// skip the hash code and the file name
                int hashCode = resourceStream.readInt();
                string filename = resourceStream.readString();
                resourceSet = new RenvonixResourceReader().depersistProperties(
                    resourceStream);
            }

            public bool containsProperty(string name) {
                return containsProperty(null, name);
            }

            public bool containsProperty(Locale locale, string name) {
                // Membership is decided only by the name, so getStringResourceManager can use it
                // to pick the file that defines a key.
                return resourceSet.contains(name);
            }

            public bool getBoolean(string name) {
                return getBoolean(null, name);
            }

            public bool getBoolean(Locale locale, string name) {
                // The stored value must be a java.lang.Boolean; any other type fails the cast.
                return ((java.lang.Boolean)getObject(name)).booleanValue();
            }

            public sbyte getByte(string name) {
                return getByte(null, name);
            }

            public sbyte getByte(Locale locale, string name) {
                return ((java.lang.Byte)getObject(name)).byteValue();
            }

            public char getChar(string name) {
                return getChar(null, name);
            }

            public char getChar(Locale locale, string name) {
                return ((java.lang.Character)getObject(name)).charValue();
            }

            public double getDouble(string name) {
                return getDouble(null, name);
            }

            public double getDouble(Locale locale, string name) {
                return ((java.lang.Double)getObject(name)).doubleValue();
            }

            public float getFloat(string name) {
                return getFloat(null, name);
            }

            public float getFloat(Locale locale, string name) {
                return ((java.lang.Float)getObject(name)).floatValue();
            }

            public int getInt(string name) {
                return getInt(null, name);
            }

            public int getInt(Locale locale, string name) {
                object value = getObject(name);
                // A missing name yields 0 rather than an exception; a value of another type still
                // fails the cast.
                return (value != null ? ((java.lang.Integer)value).intValue() : 0);
            }

            public long getLong(string name) {
                return getLong(null, name);
            }

            public long getLong(Locale locale, string name) {
                object value = getObject(name);
                // Same rule as getInt: a missing name gives 0L.
                return (value != null ? ((java.lang.Long)value).longValue() : 0);
            }

            public string[] getNames() {
                return getNames(null);
            }

            public string[] getNames(Locale locale) {
                return resourceSet.getNames();
            }

            public object getObject(string name) {
                return getObject(null, name);
            }

            public object getObject(Locale locale, string name) {
                return resourceSet.getProperty(name);
            }

            public object[] getProperties() {
                return getProperties(null);
            }

            public object[] getProperties(Locale locale) {
                // Only names can be listed here; values are reached one at a time through
                // getObject.
                throw new MethodNotSupportedException();
            }

            public IResourceSet getResourceSet(Locale locale) {
                throw new MethodNotSupportedException();
            }

            public short getShort(string name) {
                return getShort(null, name);
            }

            public short getShort(Locale locale, string name) {
                throw new MethodNotSupportedException();
            }

            public string getString(string name) {
                return getString(null, name);
            }

            public string getString(Locale locale, string name) {
                // A missing name returns null; a non-string value throws on the cast.
                return (string)getObject(name);
            }

            public void saveAllProperties(string directory, string baseName) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, bool value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, bool value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, sbyte value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, sbyte value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, char value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, char value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, double value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, double value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, float value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, float value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, int value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, int value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, long value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, long value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, object value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, object value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, short value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, short value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(string name, string value) {
                throw new MethodNotSupportedException();
            }

            public void setProperty(Locale locale, string name, string value) {
                throw new MethodNotSupportedException();
            }

            public void setResourceSet(Locale locale, IResourceSet set) {
                throw new MethodNotSupportedException();
            }

            public IResourceSet getResourceSet() {
                // Gives the static depersistProperties access to the whole parsed set.
                return resourceSet;
            }
        }

        /// <summary>
        /// Parses the record format that the nested writer produces. The header supplies a class
        /// table, and each record refers to a class by its index in that table.
        /// </summary>
        private class RenvonixResourceReader
            : IResourceReader {
            /// <summary>
            /// Filled by readHeader; a record's type int is an index into this array.
            /// </summary>
            private Class[] classes;
            /// <summary>
            /// Collects every name/value pair read so far; a new reader is made for each file.
            /// </summary>
            private readonly HashTable properties;
            private int version;

            public RenvonixResourceReader()
                : base() {
                properties = new HashTable();
            }

            /// <summary>
            /// Synchronized locks this reader instance. The header must be read first because
            /// readProperty needs the class table. Records are read until readProperty reports that
            /// it has stopped.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized)]
            public IResourceSet depersistProperties(IDataStream resourceStream) {
                readHeader(resourceStream);
                while (readProperty(resourceStream)) {
                }
                return new ResourceSet(properties, true);
            }

            public int getVersion() {
                return version;
            }

            /// <summary>
            /// Header layout: a skipped int, a version int, a class count, then that many class
            /// names.
            /// </summary>
            private void readHeader(IDataStream resourceStream) {
                /// skip the resource utils header & read the version #
                resourceStream.readInt();
                // Only the low 16 bits are kept; for example 0x00030002 gives version 2.
                version = (resourceStream.readInt() & 0xFFFF); 

                /// read the set of classes
                classes = new Class[resourceStream.readInt()];
                for (int i = 0; i < classes.Length; i++) {
                    string className = resourceStream.readString();
                    try {
                        // A class name that cannot be resolved leaves its slot null, and reading
                        // goes on with the next name.
                        classes[i] = ComponentManager.classForName(
                            ObjectImpl.getClass(resourceStream), className);
                    } catch (System.Exception e) {
                        Throwable t = ThrowableWrapper.wrapThrowable(e);
                    }
                }
            }

            private bool readProperty(IDataStream resourceStream) {
                string name = null;
                // A new record name is read only while more than eight bytes remain; otherwise
                // name stays null and reading ends.
                if (((IByteStream)resourceStream).getPosition() < ((IByteStream)resourceStream).getLength() - 8) {
                    try {
                        name = resourceStream.readString();
                    } catch (System.Exception e) {
                        Throwable t = ThrowableWrapper.wrapThrowable(e);
                        name = null;
                    }
                }
                if (name != null) {
                    int type = resourceStream.readInt();
                    // A type outside the class table or a null value ends the whole loop, not just
                    // this record; the pairs read so far are kept.
                    if ((type < classes.Length) && (type >= 0)) {
                        object value = readValue(classes[type], resourceStream);
                        if (value != null) {
                            properties.setValue(name, value);
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Chooses how to decode a value from its class. String and the boxed primitive types
            /// are read directly. Every other class is preceded by a long byte size.
            /// </summary>
            private object readValue(Class objectClass,
                IDataStream resourceStream) {
                object result;
                try {
                    /// handle primitive object values
                    if (objectClass == Class.FromType(typeof(string))) {
                        result = resourceStream.readString();
                    } else if (objectClass == Class.FromType(typeof(java.lang.Integer))) {
                        result = new java.lang.Integer(resourceStream.readInt());
                    } else if (objectClass == Class.FromType(typeof(java.lang.Long))) {
                        result = new java.lang.Long(resourceStream.readLong());
                    } else if (objectClass == Class.FromType(typeof(java.lang.Boolean))) {
                        result = new java.lang.Boolean(resourceStream.readBoolean());
                    } else if (objectClass == Class.FromType(typeof(java.lang.Character))) {
                        result = new java.lang.Character(resourceStream.readChar());
                    } else if (objectClass == Class.FromType(typeof(java.lang.Byte))) {
                        result = new java.lang.Byte(resourceStream.readByte());
                    } else if (objectClass == Class.FromType(typeof(java.lang.Short))) {
                        result = new java.lang.Short(resourceStream.readShort());
                    } else if (objectClass == Class.FromType(typeof(java.lang.Float))) {
                        result = new java.lang.Float(resourceStream.readFloat());
                    } else if (objectClass == Class.FromType(typeof(java.lang.Double))) {
                        result = new java.lang.Double(resourceStream.readDouble());
                    } else {

                        /// handle persistable objects
                        long size = resourceStream.readLong();
                        // LCustom subclasses are rebuilt through CustomResourceInputStream, which
                        // receives the size cut to an int.
                        if (Class.FromType(typeof(LCustom)).isAssignableFrom(objectClass)) {
                            CustomResourceInputStream customInput
                                = new CustomResourceInputStream(
                                    resourceStream, (int)size);
                            result = customInput.readLCustom(objectClass);
                        } else {
                            // Non-LCustom values get a MemoryStream built from the resource stream
                            // and the size.
                            MemoryStream memStream = new MemoryStream(
                                (IByteStream)resourceStream, (int)size);
                            if (Class.FromType(typeof(Image)).isAssignableFrom(objectClass)) {
                                // Image values are not built here; ImageData keeps the class and
                                // the stream, and getLocalizedObject calls newInstance when the
                                // image is first asked for.
                                result = new ImageData(objectClass, memStream);
                            } else {
                                // Every other class needs a public constructor that takes a single
                                // IDataStream.
                                java.lang.reflect.Constructor ctor
                                    = objectClass.getConstructor(new Class[] {
                                        Class.FromType(typeof(IDataStream))});
                                result = ctor.newInstance(new object[] {
                                    memStream});
                            }
                        }
                    }

                } catch (System.Exception e) {
                    // Any failure is rethrown as a RuntimeException carrying the wrapped message.
                    // This ends the parse of the whole file and surfaces from
                    // createResourceManager.
                    Throwable t = ThrowableWrapper.wrapThrowable(e);
                    throw new RuntimeException(t.getMessage());
                }
                return result;
            }
        }

        private partial class RenvonixResourceWriter
        : IResourceWriter {
            /// <summary>
            /// Maps each Class to a java.lang.Integer ID in first-seen order; nextID is the next
            /// free ID.
            /// </summary>
            private readonly HashTable classNames;
            private int nextID;

            public RenvonixResourceWriter()
                : base() {
                classNames = new HashTable();
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            public void persistProperties(IDataStream dataStream,
                IResourceSet resourceSet) {
                // Writes version 0 and code 0.
                save(dataStream, resourceSet, 0, 0);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            public void persistProperties(IDataStream dataStream,
                IResourceSet resourceSet, int version, int langLicenseCode) {
                save(dataStream, resourceSet, version, langLicenseCode);
            }

            /// <summary>
            /// IDs are handed out once per class. For values of types String, Integer, String,
            /// String gets 0 and Integer gets 1, and nextID ends at 2.
            /// </summary>
            private void indexClassName(Class classObject) {
                if (!classNames.containsKey(classObject)) {
                    java.lang.Integer classID = new java.lang.Integer(nextID);
                    classNames.setValue(classObject, classID);
                    nextID++;
                }
            }

            private void save(IDataStream dataStream,
                IResourceSet resourceSet, int version, int langLicenseCode) {
                /// get the list of names and corresponding properties
                string[] names = resourceSet.getNames();
                // names and properties are read as parallel arrays: names[i] pairs with
                // properties[i].
                object[] properties = resourceSet.getProperties();

                /// write the headers first
                writeHeader(properties, dataStream, version, langLicenseCode);

                /// then write the name / value pairs
                for (int i = 0; i < names.Length; i++) {
                    writeProperty(names[i], properties[i], dataStream);
                }
            }

            /// <summary>
            /// Indexes every value's class, then writes the count and the class names in ID order.
            /// Example: String as 0 and Integer as 1 gives count 2, then "java.lang.String", then
            /// "java.lang.Integer".
            /// </summary>
            private void writeClassNames(object[] properties,
                IDataStream dataStream) {
                /// index the property classes in a hashtable to obtain 
                /// unique references and a count of how many classes there are
                for (int i = 0; i < properties.Length; i++) {
                    indexClassName(ObjectImpl.getClass(properties[i]));
                }

                /// write the class store to the resource stream so that the
                /// class indices (in each name/value pair) may be
                /// referenced
                object[] keys = classNames.getKeys();
                dataStream.writeInt(keys.Length);
                Class[] ordered = new Class[keys.Length];
                for (int i = 0; i < keys.Length; i++) {
                    // Placing each class at its ID keeps the written position equal to the ID,
                    // which the reader uses as an array index.
                    ordered[((java.lang.Integer)classNames.getValue(keys[i])).intValue()] = (Class)keys[i];
                }
                for (int i = 0; i < ordered.Length; i++) {
                    dataStream.writeString(ordered[i].getName());
                }
            }

            /// <summary>
            /// Record layout: name string, class ID int, then the value. The value's class must
            /// already be in classNames, or the cast of the lookup result fails.
            /// </summary>
            private void writeProperty(string name, object property,
                IDataStream dataStream) {
                /// write the property name
                dataStream.writeString(name);

                /// write the property class
                int type = ((java.lang.Integer)classNames.getValue(
                    ObjectImpl.getClass(property))).intValue();
                dataStream.writeInt(type);

                /// write the property value            
                if (property is IPersistable) {
                    writeValue((IPersistable)property, dataStream);
                } else if (property is string) {
                    dataStream.writeString((string)property);

                    /// handle primitive object values
                } else if (property is java.lang.Integer) {
                    dataStream.writeInt(((java.lang.Integer)property).intValue());
                } else if (property is java.lang.Long) {
                    dataStream.writeLong(((java.lang.Long)property).longValue());
                } else if (property is java.lang.Boolean) {
                    dataStream.writeBoolean(((java.lang.Boolean)property).booleanValue());
                } else if (property is java.lang.Character) {
                    dataStream.writeChar(((java.lang.Character)property).charValue());
                } else if (property is java.lang.Byte) {
                    dataStream.writeByte(((java.lang.Byte)property).byteValue());
                } else if (property is java.lang.Short) {
                    dataStream.writeShort(((java.lang.Short)property).shortValue());
                } else if (property is java.lang.Float) {
                    dataStream.writeFloat(((java.lang.Float)property).floatValue());
                } else if (property is java.lang.Double) {
                    dataStream.writeDouble(((java.lang.Double)property).doubleValue());
                }
            }

            /// to write a value, capture the persistable object in a memory stream
            /// to get its byte size; then write its byte size and then its
            /// serialized form
            private void writeValue(IPersistable persistable,
                IDataStream dataStream) {
                // The value is saved to a scratch stream first so its length is known. The length
                // is written as a long, matching readLong in readValue, and the bytes follow.
                MemoryStream valueStream = new MemoryStream();
                persistable.save(valueStream);
                dataStream.writeLong(valueStream.getLength());
                valueStream.writeTo((IByteStream)dataStream);
            }
        }

        private partial class ImageData {
            public readonly Class imageClass;
            public readonly MemoryStream stream;

            public ImageData(Class imageClass, MemoryStream stream) {
                this.imageClass = imageClass;
                this.stream = stream;
            }
        }

        /// <summary>
        /// Thrown by every manager member that cannot read or change the parsed set.
        /// </summary>
        private class MethodNotSupportedException
            : RuntimeException {
            public MethodNotSupportedException()
                : base("Method not supported") {
            }
        }

        private class CorruptResourceStreamException
            : RuntimeException {
            public CorruptResourceStreamException()
                : base("Corrupt resource stream") {
            }
        }

        /// <summary>
        /// Holds its referent in an ordinary readonly field. The caches store these wrappers and
        /// unwrap them with getReferent.
        /// </summary>
        private class WeakReference {
            private readonly object referent;

            public WeakReference(object referent) {
                this.referent = referent;
            }

            public virtual object getReferent() {
                return referent;
            }
        }

        /// <summary>
        /// Maps resource ID to a wrapper around the resolved object; created by initialize, so it
        /// is null until initialize runs.
        /// </summary>
        private static HashTable resourceCache;
        /// <summary>
        /// Resource ID to wrapped default-file string, filled by getDefaultString.
        /// </summary>
        private static HashTable defaultStringCache;
        private static string resourceDirectoryPath;
        private static IResourceManager defaultImageManager;
        private static IResourceManager defaultStringManager;
        /// <summary>
        /// Ordered from the preferred locale through its parents, so the most specific file that
        /// defines a key wins.
        /// </summary>
        private static IResourceManager[] stringResourceManagers;
        /// <summary>
        /// Set to an empty array by initializeManagers, so image lookups fall through to
        /// defaultImageManager.
        /// </summary>
        private static IResourceManager[] imageResourceManagers;
        private static IResourceEditor resourceEditor;
        /// <summary>
        /// When true, string lookups are recorded in mruStrings.
        /// </summary>
        private static bool canEditResources;
        /// <summary>
        /// Most recently used string resource IDs, newest at index 0, each ID at most once.
        /// </summary>
        private static List mruStrings = new List();
        /// <summary>
        /// Set only once both default files have been found and loaded.
        /// </summary>
        private static bool isInitialized;

        /// <summary>
        /// Win32 call that fills pszPath with a special folder's path and returns 0 on success.
        /// </summary>
        [DllImport("ShFolder", CharSet = CharSet.Unicode),
        JavaFlags(0x810A), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static extern int SHGetFolderPath(int hwndOwner,
           int nFolder,
           int hToken,
           int dwFlags,
           StringBuilder pszPath);

        /// <summary>
        /// Parses a whole resource file and returns its name/value set.
        /// </summary>
        public static IResourceSet depersistProperties(string filePath) {
            RenvonixResourceManager resourceManager
                = createResourceManager(filePath);
            return resourceManager.getResourceSet();
        }

        /// <summary>
        /// Example: "it's {0}" becomes "it''s {0}", and MessageFormat then prints "it's" plus the
        /// argument, instead of treating the quote as the start of quoted text.
        /// </summary>
        public static string formatMessage(string message,
            object[] positionalArguments) {
            /// MessageFormat controls use of special characters in the message -
            /// it does this with single quotation marks - thus user inputted
            /// single quotes would be removed.  This method duplicates all single quotes in the 
            /// message.
            StringBuffer buffer = new StringBuffer();
            char[] chars = message.ToCharArray();
            for (int i = 0; i < chars.Length; i++) {
                char c = chars[i];
                buffer.append(c);
                if (c == '\'') {
                    buffer.append(c);
                }
            }

            return MessageFormat.format(buffer.ToString(), positionalArguments);
        }

        public static bool getCanEditResources() {
            return canEditResources;
        }

        public static string getListSeparator() {
            // Uses the system user locale, not the preferred locale kept in the registry.
            return getLocale().getListSeparator();
        }

        public static Locale getLocale() {
            return Locale.getUserDefaultLocale();
        }

        /// <summary>
        /// Falls back to base + '_' + three-letter code + ".resources" (for example
        /// "ObnoFen_xyz.resources") when ResourceManager cannot name the file.
        /// </summary>
        public static string getLocaleFileNameFromBase(Locale locale,
            string resourceFileBaseName) {
            try {
                // Any failure from ResourceManager is swallowed, and the code falls through to a
                // name built from the locale's three-letter code.
                return ResourceManager.getLocaleFileNameFromBase(
                    locale, resourceFileBaseName);
            } catch (System.Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
            }
            return resourceFileBaseName + '_'
                + LocaleCode.lookupLocale(locale).getThreeLetterCode()
                + RESOURCES_EXTENSION;
        }

        public static List getMRUStrings() {
            // Returns a MemberwiseClone of the list rather than the field itself.
            return (List)mruStrings.MemberwiseClone();
        }

        public static string getPreferredLocale() {
            string localeValue = null;
            try {
                // createSubKey opens the product key under HKEY_CURRENT_USER, or creates it if it
                // does not exist.
                RegistryKey renvonixKey
                    = Registry.CURRENT_USER.createSubKey(
                        @"Software\Renvonix, Inc.\" + PRODUCT_NAME);
                localeValue = (string)renvonixKey.getValue(PREFERRED_LOCALE);
                // When no value is stored, "enu" is written back and returned. On any registry
                // error the value read so far, which may be null, is returned.
                if (localeValue == null) {
                    localeValue = "enu";
                    renvonixKey.setValue(PREFERRED_LOCALE, localeValue);
                }
            } catch (System.Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
            }

            return localeValue;
        }

        public static string getResourceDirectoryPath() {
            // Computed once and then reused.
            if (resourceDirectoryPath == null) {
                try {
                    string rootPath = null;
                    // A buffer of 260 characters is handed to SHGetFolderPath.
                    StringBuilder sb = new StringBuilder(260);
                    try {
                        // 35 is the value of CSIDL_COMMON_APPDATA; rootPath is set only when the
                        // call returns 0.
                        if (SHGetFolderPath(0, 35, 0, 0, sb) == 0) {
                            rootPath = (sb).ToString();
                        }
                    } catch (System.Exception e) {
                        Throwable t = ThrowableWrapper.wrapThrowable(e);
                    }
                    // Falls back to the fixed home path when the folder could not be found.
                    // Otherwise the product name is added to it, and DIR_LANGUAGE is then added in
                    // both cases.
                    rootPath = rootPath != null
                        ? rootPath + java.io.File.separator + PRODUCT_NAME
                        : @"c:\Renvonix";
                    resourceDirectoryPath = rootPath
                        + java.io.File.separator + DIR_LANGUAGE;
                    // checkDirectory strips a trailing backslash and creates the directory if it
                    // does not exist.
                    resourceDirectoryPath = checkDirectory(resourceDirectoryPath);
                } catch (System.Exception e) {
                    Throwable t = ThrowableWrapper.wrapThrowable(e);
                    // Errors here are rethrown as a RuntimeException with the wrapped message, and
                    // resourceDirectoryPath stays null, so the next call tries again.
                    throw new RuntimeException(t.getMessage());
                }
            }
            return resourceDirectoryPath;
        }

        public static IResourceEditor getResourceEditor() {
            return resourceEditor;
        }

        /// <summary>
        /// Recreates both caches on each call that runs the body. isInitialized is set only when
        /// both default files exist; if one is missing, the next call tries again.
        /// </summary>
        public static void initialize() {
            if (!isInitialized) {
                resourceCache = new HashTable();
                defaultStringCache = new HashTable();
                resourceDirectoryPath = getResourceDirectoryPath();
                string defaultStringResourcePathName
                    = resourceDirectoryPath + java.io.File.separator
                        + DEFAULT_STRING_RESOURCES;

                string defaultImageResourcePathName
                    = resourceDirectoryPath + java.io.File.separator
                        + DEFAULT_IMAGE_RESOURCES;

                if (File.exists(defaultStringResourcePathName)
                    && File.exists(defaultImageResourcePathName)) {
                    // Both default managers load before initializeManagers, and a parse failure in
                    // either throws before isInitialized is set.
                    defaultStringManager = createResourceManager(
                        defaultStringResourcePathName);
                    defaultImageManager = createResourceManager(
                        defaultImageResourcePathName);
                    initializeManagers();
                    isInitialized = true;
                }
            }
        }

        /// <summary>
        /// Example: "ObnoFen_xyz.resources" has the extension at index 11, so the result is the
        /// three characters from index 8, "xyz". A name without the extension gives null.
        /// </summary>
        public static string getTLAFromResourceFile(string fileName) {
            /// Used for error messages only
            int dex = fileName.IndexOf(RESOURCES_EXTENSION);
            return (dex != -1 ? fileName.Substring(dex - 3, 3) : null);
        }

        /// <summary>
        /// Turns a number typed in the user's locale into the '.' form by replacing the first
        /// decimal separator. With "," as the separator, "3,5" becomes "3.5" and "3," becomes "3.".
        /// </summary>
        public static string internalizeNumber(string value) {
            string decimalSeparatorValue
                = Locale.getUserDefaultLocale().getDecimalSeparator();
            int dex = value.IndexOf(decimalSeparatorValue);
            if (dex != -1) {
                if (dex == value.Length - 1) {
                    return value.Substring(0, dex) + ".";
                } else {
                    return value.Substring(0, dex) + "."
                        + value.Substring(dex + 1);
                }
            } else {
                return value;
            }
        }

        /// <summary>
        /// Returns true only for an Image whose getHandle throws. Null, non-images and images with
        /// a working handle give false.
        /// </summary>
        public static bool isDisposed(object @object) {
            try {
                if (@object == null || !(@object is Image)) {
                    return false;
                }
                ((Image)@object).getHandle();
                return false;
            } catch (System.Exception t) {
                Throwable td = ThrowableWrapper.wrapThrowable(t);
                return true;
            }
        }

        public static void loadLicensedResources(List list) {
            // Reloads exactly as loadResources does.
            loadResources();
        }

        public static void loadResources() {
            // Clearing the flag forces initialize to rebuild the caches and managers, so every
            // object cached before is dropped.
            isInitialized = false;
            initialize();
        }

        /// <summary>
        /// Reverse of internalizeNumber: the first '.' is replaced by the user's decimal separator.
        /// With ",", "3.5" becomes "3,5".
        /// </summary>
        public static string localizeNumber(string value) {
            string decimalSeparatorValue
                = Locale.getUserDefaultLocale().getDecimalSeparator();
            int dex = value.IndexOf(".");
            if (dex != -1) {
                if (dex == value.Length - 1) {
                    return value.Substring(0, dex) + decimalSeparatorValue;
                } else {
                    return value.Substring(0, dex) + decimalSeparatorValue
                        + value.Substring(dex + 1);
                }
            } else {
                return value;
            }
        }

        public static void persistProperties(File resourceFile, ResourceSet set, int version, int langLicenseCode) {
            // The File is passed as the data stream, and a new writer is used for each call.
            new RenvonixResourceWriter().persistProperties(resourceFile, set, version, langLicenseCode);
        }

        public static int readVersion(IDataStream resourceStream) {
            // Follows the same layout the manager constructor and readHeader consume: int, string,
            // int, then the version int, masked to its low 16 bits.
            resourceStream.readInt(); //skip hashcode                    
            resourceStream.readString(); //skip filename
            resourceStream.readInt(); //skip header
            return resourceStream.readInt() & 0xFFFF;
        }

        /// <summary>
        /// Replaces all resources in the cache with resources that have been persisted
        /// from recently loaded resource files.
        /// </summary>
        public static void reloadResourceCache(HashTable table) {
            // resourceCache must already exist, so initialize has to have run. Each key in table
            // replaces any cached entry with the same key.
            IEnumerator e = table.getKeyEnumerator();
            while (e.hasMoreItems()) {
                object key = e.nextItem();
                resourceCache.setValue(key,
                    new WeakReference(table.getValue(key)));
            }
        }

        public static void setCanEditResources(bool flag) {
            canEditResources = flag;
        }

        public static void setResourceEditor(IResourceEditor editor) {
            resourceEditor = editor;
        }

        public static bool useMetric() {
            return getLocale().getMeasurementSystem() == Locale.MeasurementSystem.METRIC;
        }

        [JavaFlags(0x8)]
        public static string getDefaultString(LString lString) {
            // Looks only in the default string file and skips every locale file, so it yields the
            // untranslated text.
            string resourceID = lString.resourceID;
            WeakReference weakReference = (WeakReference)defaultStringCache.getValue(resourceID);
            object defaultValue = weakReference != null ? weakReference.getReferent() : null;
            if (defaultValue == null) {
                defaultValue = defaultStringManager.getObject(resourceID);
            }
            if ((defaultValue != null) && (defaultValue is string)) {
                // Only string values are cached; a non-string or missing value returns null.
                defaultStringCache.setValue(resourceID, new WeakReference(defaultValue));
            }
            return ((!(defaultValue is string)) ? null : ((string)defaultValue));
        }

        [JavaFlags(0x8)]
        public static LImage getLImage(string resourceID) {
            return new LImage(resourceID);
        }

        [JavaFlags(0x8)]
        public static LImageList getLImageList(string resourceID) {
            return new LImageList(resourceID);
        }

        [JavaFlags(0x8)]
        public static LInteger getLInteger(string resourceID) {
            return new LInteger(resourceID);
        }

        [JavaFlags(0x8)]
        public static LDialog getLocalizedDialog(string dialogID) {
            // Lookup order: resource editor, then cache, then the string managers. A result that
            // is not an LDialog at any step moves on to the next source, and a final non-LDialog
            // becomes null. Results found here are not put into the cache.
            object lds = resourceEditor != null ? resourceEditor.getResourceObject(dialogID) : null;
            if (!(lds is LDialog)) {
                WeakReference weakReference = (WeakReference)resourceCache.getValue(dialogID);
                lds = weakReference != null ? weakReference.getReferent() : null;
                if (!(lds is LDialog)) {
                    lds = getStringResourceManager(dialogID).getObject(dialogID);
                }
            }
            return ((!(lds is LDialog)) ? null : ((LDialog)lds));
        }

        [JavaFlags(0x8)]
        public static object getLocalizedObject(Localizable localizable) {
            // The resource files are loaded at the first lookup when no start has loaded them (a
            // program without the setup, such as the repository migration wizard).
            initialize();
            string resourceID = localizable.resourceID;
            // An object from the resource editor takes priority over the cache and the files.
            object regularObject = resourceEditor != null ? resourceEditor.getResourceObject(resourceID) : null;
            if (regularObject == null) {
                WeakReference weakReference = (WeakReference)resourceCache.getValue(resourceID);
                regularObject = weakReference != null ? weakReference.getReferent() : null;
            }
            // A cached image whose handle can no longer be read is treated as absent and is loaded
            // again.
            if (isDisposed(regularObject)) {
                regularObject = null;
            }
            if (regularObject == null) {
                // LString keys are searched in the string managers, and every other Localizable in
                // the image managers.
                regularObject = ((!(localizable is LString)) ? getImageResourceManager(resourceID).getObject(resourceID) : getStringResourceManager(resourceID).getObject(resourceID));
                // Image lists and images are turned into usable objects before they are cached, so
                // the stored form is not cached itself.
                if (regularObject is ImageListStreamer) {
                    regularObject = new CachedImageList((ImageListStreamer)regularObject);
                }
                else if (regularObject is ImageData) {
                    regularObject = ((ImageData)regularObject).newInstance();
                }
                // Null results are not cached, so a missing key is looked up in the files again on
                // every call.
                if (regularObject != null) {
                    resourceCache.setValue(resourceID, new WeakReference(regularObject));
                }
            }
            if (canEditResources && regularObject is string /* used to refresh the editor UI with any newly changed resources */) {
                // Removing then inserting at 0 moves the ID to the front without duplicating it.
                mruStrings.removeItem(resourceID);
                mruStrings.insertItem(0, resourceID);
            }
            return regularObject;
        }

        [JavaFlags(0x8)]
        public static LString getLString(string resourceID) {
            return new LString(resourceID);
        }

        /// <summary>
        /// A feature's string (for example the "Dimension" texts) is kept under its resource ID in
        /// the same string files as every other string, and is found the same way.
        /// </summary>
        [JavaFlags(0x8)]
        public static string getFeatureString(string feature, string resourceID) {
            // Resolves the text only through getLString(resourceID).toLocalizedString().
            return getLString(resourceID).toLocalizedString();
        }

        /// <summary>
        /// Adds the locale's own file first and then one file per parent locale, so the list runs
        /// from most specific to most general.
        /// </summary>
        static void addLocaleHierarchyToList(Locale locale, string baseResFilename, string langDirectory, List filenameList) {
            if (locale != null) {
                string localeFilename = getLocaleFileNameFromBase(locale, baseResFilename);
                addResourceFileToList(filenameList, baseResFilename, langDirectory + java.io.File.separator + localeFilename);
                for (Locale parentLocale = locale.getParentLocale(); parentLocale != null; parentLocale = parentLocale.getParentLocale()) {
                    localeFilename = getLocaleFileNameFromBase(parentLocale, baseResFilename);
                    addResourceFileToList(filenameList, baseResFilename, langDirectory + java.io.File.separator + localeFilename);
                }
            }
        }

        static void addResourceFileToList(List list, string baseResFilename, string resFilePath) {
            // Skips the default file for this base name, a path already in the list, and any file
            // that does not exist.
            if (resFilePath.EndsWith(baseResFilename + RESOURCES_EXTENSION)) {
                return;
            }
            for (int i = 0; i < list.getSize(); i++) {
                string listValue = (string)list.getItem(i);
                if (listValue.Equals(resFilePath)) {
                    return;
                }
            }
            if (File.exists(resFilePath)) {
                list.addItem(resFilePath);
            }
        }

        /// <summary>
        /// Null is returned unchanged. Example: "c:\dir\" becomes "c:\dir", and the directory and
        /// any missing parents are created.
        /// </summary>
        static string checkDirectory(string directoryPath) {
            if (directoryPath != null) {
                if (directoryPath.EndsWith(@"\")) {
                    directoryPath = directoryPath.Substring(0, directoryPath.Length - 1);
                }
                java.io.File dir = new java.io.File(directoryPath);
                if (!dir.exists()) {
                    dir.mkdirs();
                }
            }
            return directoryPath;
        }

        /// <summary>
        /// Close errors are swallowed so that closing one stream cannot stop the other from being
        /// closed.
        /// </summary>
        static void closeStream(DataStream stream) {
            try {
                if (stream != null) {
                    stream.close();
                }
            } catch (System.Exception t) {
                Throwable td = ThrowableWrapper.wrapThrowable(t);
            }
        }

        static RenvonixResourceManager createResourceManager(string resourceFilePath) {
            File resourceFile = null;
            BufferedStream resourceStream = null;
            try {
                // The stream is closed before the constructor returns, so RenvonixResourceManager
                // has to read everything in its constructor.
                resourceFile = new File(resourceFilePath, 3, int.MinValue, 3);
                resourceStream
                    = new BufferedStream(resourceFile);

                return new RenvonixResourceManager(resourceStream);
            } finally {
                closeStream(resourceStream);
                closeStream(resourceFile);
            }
        }


        static IResourceManager getImageResourceManager(string resourceKey) {
            // Returns the first manager that contains the key; if none does, the default manager
            // is returned.
            for (int i = 0; i < imageResourceManagers.Length; i++) {
                if (imageResourceManagers[i].containsProperty(resourceKey)) {
                    return imageResourceManagers[i];
                }
            }
            return defaultImageManager;
        }

        static List getLocaleFilenameList(string baseResFilename, string langDirectory) {
            List filenameList = new List();
            string preferredLocale = getPreferredLocale();
            if (preferredLocale != null) {
                // "enu", in any letter case, yields an empty list, so only the default files are
                // used. An unknown three-letter code also yields an empty list.
                if (preferredLocale.Equals("enu", StringComparison.OrdinalIgnoreCase)) {
                    return filenameList;
                }
                LocaleCode localeCode = LocaleCode.lookupThreeLetterCode(preferredLocale);
                if (localeCode != null) {
                    Locale customLocale = new Locale(localeCode.getLocaleID());
                    addLocaleHierarchyToList(customLocale, baseResFilename, langDirectory, filenameList);
                }
            }
            return filenameList;
        }

        static IResourceManager getStringResourceManager(string resourceKey) {
            // Managers are in order from most specific to most general, so a locale file overrides
            // the default only for keys it defines.
            for (int i = 0; i < stringResourceManagers.Length; i++) {
                if (stringResourceManagers[i].containsProperty(resourceKey)) {
                    return stringResourceManagers[i];
                }
            }
            return defaultStringManager;
        }

        static IResourceManager[] initializeLocales(string baseResFilename, string langDirectory) {
            List localeFilenameList = getLocaleFilenameList(baseResFilename, langDirectory);

            // The array holds one manager per existing locale file. A file that fails to parse
            // throws out of initialize.
            IResourceManager[] resourceManagers = new RenvonixResourceManager[localeFilenameList.getSize()];
            for (int i = 0; i < localeFilenameList.getSize(); i++) {
                string libraryFileName = (string)localeFilenameList.getItem(i);
                resourceManagers[i] = createResourceManager(libraryFileName);
            }
            return resourceManagers;
        }

        static void initializeManagers() {
            // Only string files have locale versions here; images always come from the default
            // image file.
            stringResourceManagers = initializeLocales(STRING_RESOURCES_BASE_NAME, resourceDirectoryPath);
            imageResourceManagers = new IResourceManager[0];
        }

        static void setPreferredLocale(string localeValue) {
            try {
                RegistryKey renvonixKey
                    = Registry.CURRENT_USER.createSubKey(
                        @"Software\Renvonix, Inc.\" + PRODUCT_NAME);
                // Writes under the same key that getPreferredLocale reads; errors are swallowed,
                // and the new value takes effect the next time the managers are rebuilt.
                renvonixKey.setValue(PREFERRED_LOCALE, localeValue);
            } catch (System.Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
            }
        }

    }
}
