/*
 * Holds a key made of an integer object type, a key string and a version, and turns it into a
 * one-line tag of three quoted attributes and back. toCompressedByteArray writes that tag one byte
 * per character and GZIP-compresses it. fromCompressedByteArray inflates the bytes, rebuilds the
 * text and passes it to the string constructor, which reads each attribute back through
 * getAttribute. The round trip works only while ToString and getAttribute agree on the
 * space-and-quote layout.
 */
using System;
using java.io;
using java.util;
using java.util.zip;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.utils;

namespace com.renvonix.automation {
	public class ItemKey {
		public const string DELIMITER = "_";
		public const string GUID_DELIMITER = "|";
		
		/// <summary>
		/// PREFIX ends in a space, so the first attribute is also preceded by the space that
		/// getAttribute searches for.
		/// </summary>
		private const string PREFIX = "<ItemKey ";
		private const string SUFFIX = "/>";
		private const string ATTRIBUTE_OBJECT_TYPE = "ObjectType";
		private const string ATTRIBUTE_KEY_STRING = "KeyString";
		private const string ATTRIBUTE_KEY_VERSION ="KeyVersion";
		private const string CURRENT_VERSION = "1.0";

		private int objectType;
		private string key;
		private string version;

		public ItemKey(int objectType, string key) : this (objectType, key, CURRENT_VERSION) {  }

		public ItemKey(int objectType, string key, string version) {
			this.objectType = objectType;
			this.key = key;
			this.version = version;
		}		

		/// <summary>
		/// Attributes are looked up by name, so their order in str does not matter. A non-numeric
		/// ObjectType makes Integer.valueOf throw, and that exception is handed to ExceptionMap.
		/// </summary>
		public ItemKey (string str) {
			try {
				version = getAttribute(str, ATTRIBUTE_KEY_VERSION);
				objectType = java.lang.Integer.valueOf(getAttribute(str, ATTRIBUTE_OBJECT_TYPE)).intValue();
				key = getAttribute(str, ATTRIBUTE_KEY_STRING);
			}
			catch (Exception e) {
				ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(e));
			}
		}

		public static ItemKey fromCompressedByteArray(sbyte[] key) {
			ByteArrayInputStream zipData = new ByteArrayInputStream(key);
			GZIPInputStream unZipData = new GZIPInputStream (zipData);
			
			// unzip data
			sbyte[] diagData;
			sbyte[] data = new sbyte[1024];
			ManagedByteArrayOutputStream stream = new ManagedByteArrayOutputStream();
			int count = unZipData.read(data);
			while(count != -1) {
				stream.write(data, 0, count);
				count =  unZipData.read(data);
			}
			diagData = stream.getByteArray().getByteArray();
			java.lang.StringBuffer keyText = new java.lang.StringBuffer();
			for (int i = 0; i < diagData.Length; i++) {
				// Masking with 0xFF removes the sign of each sbyte, so a character 0xE9 stored as
				// -23 comes back as 0xE9.
				keyText.append((char)(diagData[i] & 0xFF));
			}
			return new ItemKey(keyText.ToString());
		}
		
		public virtual string getKey() {
			return key;
		}

		public virtual int getType() {
			return objectType;
		}

		public virtual string getVersion() {
			return version;
		}

		/// <summary>
		/// For type 3, key A and version 1.0 this yields &lt;ItemKey KeyVersion="1.0" KeyString="A"
		/// ObjectType="3" /&gt;, with each value followed by a quote and a space.
		/// </summary>
		public override string ToString() {
			return PREFIX + ATTRIBUTE_KEY_VERSION + "=\"" + version + "\" "
				+ ATTRIBUTE_KEY_STRING + "=\"" + key + "\" "
				+ ATTRIBUTE_OBJECT_TYPE + "=\"" + objectType + "\" "
				+ SUFFIX;
		}

		public virtual sbyte[] toCompressedByteArray() {
			ByteArrayOutputStream byteOut = new ByteArrayOutputStream();
			GZIPOutputStream gzipOut = new GZIPOutputStream(byteOut);
			CheckedOutputStream zipData = new CheckedOutputStream(gzipOut, new Adler32());
			zipData.write(toByteArray());
			// finish writes the GZIP trailer, and the bytes are taken from byteOut only after it,
			// so they form a complete stream.
			gzipOut.finish();
			sbyte[] compData = byteOut.toByteArray();
			zipData.close();
			return compData;
		}

		private sbyte[] toByteArray() {
			String keyText = this.ToString();
			int len = keyText.Length;
			ManagedByteArray byteArray = new ManagedByteArray(len);
			sbyte[] bytes = byteArray.getByteArray();
			for (int i = 0; i < len; i++) {
				// Only the low 8 bits of each character are kept, so text survives the round trip
				// only if every character is at most 0xFF.
				bytes[i] =  (sbyte) keyText[i];
			}
			return bytes;
		}

		private string getAttribute(string str, string attribute) {
			string attStr = ' ' + attribute + "=\"";
			int attStart = str.IndexOf(attStr);
			attStart = attStart + attStr.Length;
			// A value is read up to the first quote-and-space after its start, so it cannot itself
			// contain that pair and still come back whole.
			attStr = "\"" + ' ';
			int attEnd = str.IndexOf(attStr, attStart);
			return str.Substring(attStart, (attEnd)-(attStart));
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
